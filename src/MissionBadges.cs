/*
 * Maps level numbers to badge icons, reached through a static Instance that Awake sets. Start
 * flattens each Badge's LevelsShownAt list into a dictionary. Levels with no badge, and lookups
 * made before Start has run, return MoreComingSoon.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MissionBadges : MonoBehaviour {

    private static MissionBadges _Instance;

    public GameObject MoreComingSoon;

    public Badge[] AllBadges;

    [Serializable]
    public class Badge
    {
        public int[] LevelsShownAt;
        public GameObject BadgeIcon;
    }

    private Dictionary<int, GameObject> BadgeToLevel;

    public static MissionBadges Instance
    {
        get
        {
            return _Instance;
        }
    }

    private void Awake()
    {
        // If several instances exist, the last one to wake becomes Instance.
        _Instance = this;
    }

    // Use this for initialization
    void Start() {
        BadgeToLevel = new Dictionary<int, GameObject>();

        for (int i = 0; i < AllBadges.Length; i++)
        {
            for (int j = 0; j < AllBadges[i].LevelsShownAt.Length; j++)
            {
                // Dictionary.Add throws on a duplicate key, so each level may appear only once
                // across all badges.
                BadgeToLevel.Add(AllBadges[i].LevelsShownAt[j], AllBadges[i].BadgeIcon);
            }
        }
    }

    public GameObject GetBadgeAtLevel(int level)
    {
        if (BadgeToLevel != null && BadgeToLevel.ContainsKey(level))
        {
            return BadgeToLevel[level];
        }

        return MoreComingSoon;
    }
}
