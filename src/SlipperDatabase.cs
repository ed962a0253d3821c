/*
 * Holds every slipper as set in the Inspector. FindById gives the first slipper with that id, or
 * null when none has it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Slipper
{
    public int id;
    public SlipperRarity slipperRarity;
    public Sprite slipperGameSprite;
}

/// <summary>
/// Every slipper of the game.
/// </summary>
public class SlipperDatabase : Singleton<SlipperDatabase>
{
    public List<Slipper> slippers;

    public Slipper FindById(int id)
    {
        return slippers.Find(slipper => slipper.id == id);
    }
}
