/*
 * Serializable bundle of description, title, rarity count and sprite that NewsDialog.DialogInit
 * copies onto its widgets.
 */
using UnityEngine;
using System;

[Serializable]
public class DialogContent
{

    public string discText;
    public string titleText;
    public int rareRate;
    public Sprite image;

}
