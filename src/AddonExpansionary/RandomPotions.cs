/*
 * Turns a thrown potion into one of five random kinds when it spawns. Start draws 0 to 4 and
 * replaces the ProjectileHit's objectsToSpawn with one or two pooled effect objects for that kind.
 * For kinds 0 to 3 it also tints every material on the potion's renderers to match, so the look
 * and the impact effect agree. Kind 4 gets no tint and instead adds a GameObjectMapper.
 */
using Landfall.TABS;
using Landfall.TABS.GameState;
using UnityEngine;


namespace AddonExpansionary

{
    public class RandomPotions:MonoBehaviour
    {
        public void Start()
        {
            GameObject potion = base.gameObject;
            ProjectileHit potionModifier = base.gameObject.GetComponent<ProjectileHit>();
            // Random.Range with int bounds excludes the upper one, so each of the five kinds has a
            // one-in-five chance.
            int randomValue = Random.Range(0, 5);
            if (randomValue == 0)
            {
                // Assigning a new array replaces whatever the prefab had set, so the potion then
                // carries only these two objects.
                potionModifier.objectsToSpawn = new ObjectToSpawn[]
                {new ObjectToSpawn{objectToSpawn=SLMA.UPool.MyPool.GetObject("Exp_TreeConfuse")},
                    new ObjectToSpawn
                    {
                        objectToSpawn=SLMA.UPool.MyPool.GetObject("Exp_TreeLeavy"),
                    }
                
                };
                // Renderer.materials hands back per-renderer instances, so the tint changes only
                // this potion and not the shared material.
                Renderer[] componentsInChildren = potion.GetComponentsInChildren<Renderer>();
                foreach (Renderer renderer in componentsInChildren)
                {
                    foreach (Material material in renderer.materials)
                    {
                        // Channel values above 1 are kept as they are, pushing that channel past
                        // normal full strength.
                        material.color = new Color(0.5f, 3.8f, 0f);
                    }
                }
            }
            if (randomValue == 1)
            {
                potionModifier.objectsToSpawn = new ObjectToSpawn[]
                {new ObjectToSpawn{objectToSpawn=SLMA.UPool.MyPool.GetObject("Exp_Freeze")},
                    new ObjectToSpawn
                    {
                        objectToSpawn=SLMA.UPool.MyPool.GetObject("Exp_EvenMoreFreeze")
                    }};
                Renderer[] componentsInChildren = potion.GetComponentsInChildren<Renderer>();
                foreach (Renderer renderer in componentsInChildren)
                {
                    foreach (Material material in renderer.materials)
                    {
                        material.color = new Color(0.7f, 0.9f, 1.45f);
                    }
                }
            }
            if (randomValue == 2)
            {
                potionModifier.objectsToSpawn = new ObjectToSpawn[]
                {new ObjectToSpawn{objectToSpawn=SLMA.UPool.MyPool.GetObject("Exp_FireSparkerStarter")},
                    new ObjectToSpawn
                    {
                        objectToSpawn=SLMA.UPool.MyPool.GetObject("Exp_FireArena"),
                    }};
                Renderer[] componentsInChildren = potion.GetComponentsInChildren<Renderer>();
                foreach (Renderer renderer in componentsInChildren)
                {
                    foreach (Material material in renderer.materials)
                    {
                        material.color = new Color(2, 1, 0.2f);
                    }
                }
            }
            // Kinds 3 and 4 spawn a single object each.
            if(randomValue==3)
            {
                potionModifier.objectsToSpawn = new ObjectToSpawn[]
                {new ObjectToSpawn{objectToSpawn=SLMA.UPool.MyPool.GetObject("Exp_WindyWall")}};
                Renderer[] componentsInChildren = potion.GetComponentsInChildren<Renderer>();
                foreach (Renderer renderer in componentsInChildren)
                {
                    foreach (Material material in renderer.materials)
                    {
                        material.color = new Color(2, 2, 2);
                    }
                }
            }
            if(randomValue==4)
            {
                potionModifier.objectsToSpawn = new ObjectToSpawn[]
                {new ObjectToSpawn{objectToSpawn=SLMA.UPool.MyPool.GetObject("Exp_Grounding")}};
                // No recolouring here; the added GameObjectMapper is this kind's only other
                // change.
                potionModifier.gameObject.AddComponent<GameObjectMapper>();
            }
        
        }
    }
}
