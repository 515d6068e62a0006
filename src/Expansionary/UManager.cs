using BepInEx;
using HarmonyLib;
using UnityEngine;


namespace Expansionary
{
	public static partial class UManager { public static string comment; public static AssetBundle bundle; }
}
