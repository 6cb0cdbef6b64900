/*
 * Loads every sprite under a Resources path and finds one by name; an unknown name gives index -1
 * and throws, and a repeated name returns its first sprite.
 */
using System;
using UnityEngine;

public class SpriteCollection
{
    private Sprite[] sprites;
    private string[] names;
    public SpriteCollection(string spritesheet)
    {
        this.sprites = Resources.LoadAll<Sprite>(spritesheet);
        this.names = new string[this.sprites.Length];
        for (var i = 0; i < this.names.Length; i++)
        {
            this.names[i] = this.sprites[i].name;
        }
    }

    public Sprite GetSprite(string name)
    {
        return this.sprites[Array.IndexOf(this. names, name)];
    }
}
