/*
 * Holds a Resources path and the GameObject loaded from it; callers run Load before reading
 * ObjectData, and IsLoaded reports whether a load has succeeded.
 */
using UnityEngine;

public class BMXCharacterAssetData
{
    public string Path;
    private GameObject _ObjectData;
    public GameObject ObjectData
    {
        get
        {
            if (_ObjectData == null)
            {
                UnityEngine.Debug.LogError(" Returning a GameObject that hasn't yet been loaded! [" + Path + "]");
            }
            return _ObjectData;
        }
    }

    public bool IsLoaded()
    {
        if (_ObjectData != null)
        {
            return true;
        }
        return false;
    }

    public void Load()
    {
        _ObjectData = Resources.Load(Path, typeof(GameObject)) as GameObject;
        if (_ObjectData == null)
        {
            UnityEngine.Debug.LogError(" Issue loading GameObject from path: " + Path);
        }
    }

    public void Unload()
    {
        // This only drops the reference: afterwards IsLoaded returns false and ObjectData logs an
        // error until Load runs again.
        _ObjectData = null;
    }
}
