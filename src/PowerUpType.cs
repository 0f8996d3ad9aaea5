/// <summary>
/// Declares no members, so default, which is zero, is the value callers pass.
/// </summary>
public enum PowerUpType
{
}
