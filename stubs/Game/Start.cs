// Stand-in for what the game offers the plug-in's start (Loader.cs) beyond the rest of the stand-in:
// a sound effect's Validate, which the game runs after its settings change.
using UnityEngine;

public partial class PlaySoundEffect
{
    public int validations;
    public void Validate() => validations++;
}
