/*
 * Makes a unit scream at random intervals during battle. Start finds the unit and its Head, adds
 * an AudioSource to the head and seeds the timers. Update runs only in battle while the unit
 * lives, and plays one of four clips whenever the counter passes a random timer of 16 to 20.5 s.
 * While the source reports playing at time zero, it also spawns growl effects at the head, pushes
 * the body upward and shakes the camera.
 */
using System;
using System.Linq;
using Landfall.TABS;
using Landfall.TABS.GameState;
using HarmonyLib;
using Unity.Entities;
using Expansionary;
using SLMA.UPool;

namespace AddonExpansionary
{
    using UnityEngine;
    public class PainedScream : GameStateListener
    {
        private float spawnCounter;
        private float timer;
        private Unit unit;
        private GameObject head;
        private float counter;
        private AudioSource audioSource;
        private bool onBattle;

        public void Start()
        {
            this.unit = this.gameObject.GetComponentInChildren<Unit>();
            this.head = this.unit.gameObject.GetComponentInChildren<Head>().gameObject;
            this.audioSource = this.head.AddComponent<AudioSource>();
            // Starting the counter at 5 shortens the first wait, so the first scream comes 11 to
            // 15.5 s after battle begins.
            this.counter = 5f;
            this.SetRandomTimeRange();
        }

        public void Update()
        {
            if (!this.onBattle || this.unit.data.Dead)
                return;
            this.counter += Time.deltaTime;
            // Pitch follows the time scale, so slow motion also lowers the pitch of the scream.
            this.audioSource.pitch = Time.timeScale;
            if (this.audioSource.isPlaying && this.audioSource.time == 0.0)
            {
                this.spawnCounter += Time.deltaTime;
                // Spawns at most one growl effect about every 0.2 s.
                if (this.spawnCounter >= 0.200000002980232)
                {
                    this.spawnCounter = 0.0f;
                    UnityEngine.Object.Instantiate(MyPool.GetObject("E_HumanoidGrowl"), this.unit.data.head.position, Quaternion.identity, this.head.transform);
                }
                for (int index = 0; index < this.unit.data.allRigs.AllRigs.Length; ++index)
                {
                    // Every rig except the head gets an upward push of 4000 per second, scaled by
                    // frame time.
                    if (!this.unit.data.allRigs.AllRigs[index].gameObject.name.Contains("Head"))
                        this.unit.data.allRigs.AllRigs[index].AddForce(Vector3.up * 4000f * Time.deltaTime);
                }
                if (ScreenShake.Instance)
                {
                    float x = UnityEngine.Random.Range(-2f, 2f);
                    float y = UnityEngine.Random.Range(-2f, 2f);
                    float z = UnityEngine.Random.Range(-2f, 2f);
                    ScreenShake.Instance.AddForce(new Vector3(x, y, z) * 45f * Time.deltaTime, this.transform.position);
                }
            }
            if (this.counter < this.timer)
                return;
            this.counter = 0.0f;
            this.SetRandomTimeRange();
            // Random.Range with ints excludes the upper bound, so values 0 to 3 each pick one clip
            // with equal odds.
            switch (UnityEngine.Random.Range(0, 4))
            {
                case 0:
                    this.audioSource.PlayOneShot(Expansionary.UManager.Utility.LoadBundleAudioClip("Wretched_Sounds (4)"), this.volume);
                    break;
                case 1:
                    this.audioSource.PlayOneShot(Expansionary.UManager.Utility.LoadBundleAudioClip("Wretched_Sounds (3)"), this.volume);
                    break;
                case 2:
                    this.audioSource.PlayOneShot(Expansionary.UManager.Utility.LoadBundleAudioClip("Wretched_Sounds (2)"), this.volume);
                    break;
                default:
                    this.audioSource.PlayOneShot(Expansionary.UManager.Utility.LoadBundleAudioClip("Wretched_Sounds (1)"), this.volume);
                    break;
            }
        }

        public float volume = 2.5f;

        public void SetRandomTimeRange() => this.timer = UnityEngine.Random.Range(16f, 20.5f);

        protected override void Awake() => base.Awake();

        public override void OnEnterBattleState() => this.onBattle = true;

        public override void OnEnterPlacementState()
        {
        }
    }
}
