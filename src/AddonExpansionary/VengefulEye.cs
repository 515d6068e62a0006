/*
 * At start, turns the first MeshRenderer under this object 135 degrees about Y when its parent is
 * named "1", and 45 degrees otherwise. It needs a parent and at least one MeshRenderer.
 */
using System;
using BepInEx;
using Landfall.TABS;
using Unity.Entities;
using TFBGames;
using UnityEngine;

using HarmonyLib;
using Object = UnityEngine.Object;

namespace AddonExpansionary
{
    public class VengefulEye : MonoBehaviour
    {

        public void Start()
        {
            if (gameObject.transform.parent.gameObject.name == "1")
            {
                gameObject.GetComponentsInChildren<MeshRenderer>()[0].transform.Rotate(0, 135, 0);
            }
            else
            {
                gameObject.GetComponentsInChildren<MeshRenderer>()[0].transform.Rotate(0, 45, 0);

            }
        }
    }
}
