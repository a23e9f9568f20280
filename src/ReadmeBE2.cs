/*
 * Asset that holds an icon, a title, a loadedLayout flag and serializable sections, each with a
 * heading, text, link text and URL.
 */
using System;
using UnityEngine;

#pragma warning disable 0649

public class ReadmeBE2 : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public Section[] sections;
    public bool loadedLayout;

    [Serializable]
    public class Section
    {
        public string heading, text, linkText, url;
    }
}

#pragma warning restore 0649
