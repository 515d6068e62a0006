/*
 * Loads and prepares the plug-in's assets. SetAllGameObject retunes one pooled effect prefab, and
 * LoadBundle reads an asset bundle from an embedded resource into the shared bundle field. The
 * Utility loaders take typed assets out of that bundle, so LoadBundle must run before any of them.
 * PrimitiveHelper caches one built-in mesh per primitive type so that collider-free primitives can
 * share it. CustomSprite decodes an embedded image into a sprite without using the bundle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Unity.Entities;
using UnityEngine;

namespace Expansionary
{
    public static partial class UManager
    {
        public static void SetAllGameObject(GameObject all, DM.LandfallContentDatabase db)
        {
            // Only the pooled "P_Ionized_Flames" object is changed; any other object passed in is
            // left untouched.
            if(all == SLMA.UPool.MyPool.GetObject("P_Ionized_Flames"))
            {
                // Copying the material keeps the colour change off the dictionary's material.
                Material mat = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Blue"]);
                mat.color = new Color(0.1f, 1f, 1.5f);
                foreach (ParticleSystem ps in all.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startLifetime = 0.01f;
                    ps.startSpeed = 150f;
                    ps.gravityModifier = -0.1f;
                    ps.emissionRate = 1000;
                }
                foreach (ParticleSystemRenderer psr in all.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    psr.material = mat;
                    psr.trailMaterial = mat;
                }
                foreach (Explosion ex in all.GetComponentsInChildren<Explosion>())
                {
                    ex.damage = 10f;
                    ex.force = 1000f;
                }
                foreach (AddObjectEffect ae in all.GetComponentsInChildren<AddObjectEffect>())
                {
                    ae.forceSkipDeadTests = true;
                    // The effect applied becomes the UnitEffectBase found under the pooled
                    // "Eff_Stunned_Ion" object.
                    ae.EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_Stunned_Ion").GetComponentInChildren<UnitEffectBase>();
                }
                all.AddComponent<AddonExpansionary.DisableColorOverLifeTime>();
            }
        }
        public static void LoadBundle(string assetBundleName)
        {
            // The bundle name must match the embedded resource name exactly, including its
            // namespace prefix.
            // The stream is not disposed: the bundle reads its assets from it for as long as it lives.
            Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(assetBundleName);
            // Each call replaces the shared bundle that the Utility loaders read.
            bundle = AssetBundle.LoadFromStream(stream);
        }
        public class Utility : MonoBehaviour
        {
            public static Sprite LoadBundleTextureToSprite(string name)
            {
                // If the name is not in the bundle, the cast yields null and the next line throws
                // a NullReferenceException.
                Texture2D s = (Texture2D)bundle.LoadAsset(name);
                s.filterMode = FilterMode.Point;
                return Sprite.Create(s, new Rect(0, 0, s.width, s.height), new Vector2(0.5f, 0.5f));
            }
            public static GameObject LoadBundleGameObject(string name)
            {
                // When the object holds a MeshFilter, its mesh is passed to SLMA.s.SetField with
                // "isReadable" set to true before the object is returned.
                if (((GameObject)bundle.LoadAsset(name)).GetComponentInChildren<MeshFilter>() != null)
                    SLMA.s.SetField<Mesh>(((GameObject)bundle.LoadAsset(name)).GetComponentInChildren<MeshFilter>().mesh, "isReadable", true);
                return (GameObject)bundle.LoadAsset(name);
            }
            public static AudioClip LoadBundleAudioClip(string name) => (AudioClip)bundle.LoadAsset(name);
            public static Material LoadBundleMaterial(string name) => (Material)bundle.LoadAsset(name);
            public static RuntimeAnimatorController LoadBundleController(string name) => (RuntimeAnimatorController)bundle.LoadAsset(name);
            public static class PrimitiveHelper
            {
                private static Dictionary<PrimitiveType, Mesh> primitiveMeshes;

                static PrimitiveHelper()
                {
                    primitiveMeshes = new Dictionary<PrimitiveType, Mesh>();
                }

                /// <summary>
                /// With a collider, this is Unity's full primitive; without one, it is a bare
                /// MeshFilter and MeshRenderer that share the cached mesh.
                /// </summary>
                public static GameObject CreatePrimitive(PrimitiveType type, bool withCollider)
                {
                    if (withCollider)
                        return GameObject.CreatePrimitive(type);

                    var go = new GameObject(type.ToString());
                    go.AddComponent<MeshFilter>().sharedMesh = GetPrimitiveMesh(type);
                    go.AddComponent<MeshRenderer>();
                    return go;
                }

                public static Mesh GetPrimitiveMesh(PrimitiveType type)
                {
                    // Only the first request for a type builds the mesh; later requests reuse it
                    // from the dictionary.
                    if (!primitiveMeshes.ContainsKey(type))
                        CreatePrimitiveMesh(type);

                    return primitiveMeshes[type];
                }

                private static Mesh CreatePrimitiveMesh(PrimitiveType type)
                {
                    // A temporary primitive is created only to borrow its built-in shared mesh;
                    // destroying the object leaves that mesh in the cache usable.
                    var go = GameObject.CreatePrimitive(type);
                    var mesh = go.GetComponent<MeshFilter>().sharedMesh;
                    UnityEngine.Object.Destroy(go);

                    primitiveMeshes[type] = mesh;
                    return mesh;
                }
            }
        }
        /// <summary>
        /// Turns an image that ships inside the plug-in (an embedded resource of that name) into a
        /// sprite, as Utility.LoadBundleTextureToSprite does for the bundle's textures.
        /// </summary>
        public class CustomSprite
        {
            /// <summary>
            /// The 2 by 2 texture is a placeholder that LoadImage resizes to the decoded image; a
            /// missing resource gives a null stream, so CopyTo throws.
            /// </summary>
            public static Sprite Image2Sprite(string name)
            {
                Texture2D s = new Texture2D(2, 2);
                using (Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
                using (MemoryStream memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    s.LoadImage(memory.ToArray());
                }
                s.filterMode = FilterMode.Point;
                return Sprite.Create(s, new Rect(0, 0, s.width, s.height), new Vector2(0.5f, 0.5f));
            }
        }
    }
}
