/*
 * A MonoBehaviour whose constructor, Start and Update are all empty, so attaching it does nothing.
 */
using UnityEngine;

public class TrackManager : MonoBehaviour
{
    public TrackManager() { }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
