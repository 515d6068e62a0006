// Stand-in for the game's unit blueprints: an asset that spawns a unit of a team at a position,
// built from its unit base with its health, size and weapons.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Landfall.TABS
{
    [Serializable]
    public partial class DatabaseEntity
    {
        public string Name = "";
        public DatabaseID GUID = DatabaseID.NewID();
        public Sprite SpriteIcon;
    }

    [Serializable]
    public partial struct DatabaseID : IEquatable<DatabaseID>
    {
        static int next = 1000;
        public int m_modID, m_ID;
        public DatabaseID(int modID, int id) { m_modID = modID; m_ID = id; }
        public static DatabaseID NewID() => new DatabaseID(-1, next++);
        public bool Equals(DatabaseID o) => o.m_modID == m_modID && o.m_ID == m_ID;
        public override bool Equals(object o) => o is DatabaseID d && Equals(d);
        public override int GetHashCode() => m_modID * 397 ^ m_ID;
        public override string ToString() => $"{m_modID}:{m_ID}";
    }

    public partial class UnitBlueprint : ScriptableObject
    {
        public DatabaseEntity Entity = new DatabaseEntity();
        public GameObject UnitBase;
        public GameObject RightWeapon, LeftWeapon;
        public GameObject[] objectsToSpawnAsChildren = new GameObject[0];
        public GameObject[] m_props = new GameObject[0];
        public UnitBlueprint Mount;
        public float health = 100f, sizeMultiplier = 1f, massMultiplier = 1f, damageMultiplier = 1f, animationMultiplier = 1f,
            stepMultiplier = 1f, balanceMultiplier = 1f, balanceForceMultiplier = 1f;
        public bool holdinigWithTwoHands, excludeFromWinCondition;
        public int validations;

        public string Name { get => Entity.Name; set => Entity.Name = value; }
        public void Validate() => validations++;

        /// <summary>Spawns the unit of the team at the position, then its riders seated on it and its mount; returns the spawned roots.</summary>
        public GameObject[] Spawn(Vector3 position, Quaternion rotation, Team team)
        {
            GameObject unitBase = UnitBase ? UnitBase : UnitBases.Humanoid;
            GameObject go = Instantiate(unitBase, position, rotation);
            go.transform.localScale = unitBase.transform.localScale * sizeMultiplier;
            Unit unit = go.GetComponentInChildren<Unit>(true);
            DataHandler data = go.GetComponentInChildren<DataHandler>(true);
            unit.unitBlueprint = this;
            unit.Team = data.team = team;
            unit.data = data;
            data.unit = unit;
            data.maxHealth = data.health = health;
            foreach (Rigidbody rb in data.allRigs.AllRigs) rb.mass *= massMultiplier;
            if (unit.holdingHandler)
            {
                if (RightWeapon) unit.holdingHandler.SpawnAndGrab(RightWeapon, HoldingHandler.HandType.Right);
                if (LeftWeapon) unit.holdingHandler.SpawnAndGrab(LeftWeapon, HoldingHandler.HandType.Left);
            }
            foreach (GameObject child in objectsToSpawnAsChildren.Where(o => o))
                Instantiate(child, go.transform.position, go.transform.rotation, go.transform);
            TeamSystemRegistry.Add(unit);
            var spawned = new List<GameObject> { go };
            spawned.AddRange(SpawnRiders(go, position, rotation, team));
            if (Mount) spawned.AddRange(Mount.Spawn(position, rotation, team));
            return spawned.ToArray();
        }
    }

    /// <summary>The game's humanoid unit body, as the stand-in builds it.</summary>
    public static partial class UnitBases
    {
        static GameObject humanoid;
        public static GameObject Humanoid => humanoid ? humanoid : humanoid = Build("Humanoid_Base");

        public static GameObject Build(string name)
        {
            var root = new GameObject(name);
            var unit = root.AddComponent<Unit>();
            var data = root.AddComponent<DataHandler>();
            unit.data = data; data.unit = unit;
            data.healthHandler = root.AddComponent<HealthHandler>();
            data.allRigs = root.AddComponent<RigidbodyHolder>();
            data.weaponHandler = root.AddComponent<WeaponHandler>();
            root.GetComponent<Unit>().holdingHandler = root.AddComponent<HoldingHandler>();
            root.GetComponent<Unit>().WeaponHandler = data.weaponHandler;
            root.AddComponent<UnitColorHandler>();
            var rigs = new List<Rigidbody>();
            Transform Part(string partName, Transform parent, Vector3 local)
            {
                var p = new GameObject(partName);
                p.layer = LayerMask.NameToLayer("MainRig");
                p.transform.SetParent(parent, false);
                p.transform.localPosition = local;
                var rb = p.AddComponent<Rigidbody>();
                rb.useGravity = false;
                p.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
                rigs.Add(rb);
                return p.transform;
            }
            var rigRoot = new GameObject("Rigidbodies").transform;
            rigRoot.SetParent(root.transform, false);
            data.hip = Part("Hip", rigRoot, new Vector3(0, 1f, 0));
            data.torso = Part("Torso", data.hip, new Vector3(0, 0.5f, 0));
            data.head = Part("Head", data.torso, new Vector3(0, 0.5f, 0));
            data.head.gameObject.AddComponent<Head>();
            data.rightArm = Part("Arm_Right", data.torso, new Vector3(0.4f, 0.3f, 0));
            data.leftArm = Part("Arm_Left", data.torso, new Vector3(-0.4f, 0.3f, 0));
            data.rightHand = Part("Elbow_Right", data.rightArm, new Vector3(0.3f, -0.3f, 0));
            data.leftHand = Part("Elbow_Left", data.leftArm, new Vector3(-0.3f, -0.3f, 0));
            data.rightHand.gameObject.AddComponent<HandRight>();
            data.leftHand.gameObject.AddComponent<HandLeft>();
            data.legRight = Part("Leg_Right", data.hip, new Vector3(0.2f, -0.5f, 0));
            data.legLeft = Part("Leg_Left", data.hip, new Vector3(-0.2f, -0.5f, 0));
            data.footRight = Part("Foot_Right", data.legRight, new Vector3(0, -0.45f, 0));
            data.footLeft = Part("Foot_Left", data.legLeft, new Vector3(0, -0.45f, 0));
            data.mainRig = data.hip.GetComponent<Rigidbody>();
            data.allRigs.AllRigs = rigs.ToArray();
            data.allRigs.AllDrags = rigs.Select(r => new Vector2(r.drag, r.angularDrag)).ToArray();
            var hh = root.GetComponent<HoldingHandler>();
            hh.rightHand = data.rightHand; hh.leftHand = data.leftHand;
            Engine.MakeAsset(root);
            return root;
        }
    }
}
