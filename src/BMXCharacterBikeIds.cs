/*
 * Defines twelve character ids as integer constants running from zero to eleven; callers read them
 * statically, so BMXCharacterBikeIds.CHARACTER_FIVE gives 4.
 */
using UnityEngine;

public class BMXCharacterBikeIds : MonoBehaviour {
	public const int CHARACTER_ONE		= 0;
	public const int CHARACTER_TWO		= 1;
	public const int CHARACTER_THREE	= 2;
	public const int CHARACTER_FOUR		= 3;
	public const int CHARACTER_FIVE		= 4;
	public const int CHARACTER_SIX		= 5;
	public const int CHARACTER_SEVEN	= 6;
	public const int CHARACTER_EIGHT	= 7;
	public const int CHARACTER_NINE		= 8;
	public const int CHARACTER_TEN		= 9;
	public const int CHARACTER_ELEVEN	= 10;
	public const int CHARACTER_TWELVE	= 11;
}
