// Stand-in for the CSFramework slot-machine kit (CustomSlot): a small working replacement written
// from the game's caller (src/PopupSlot.cs), not the kit's code. Three reels of three rows draw
// one of five symbol kinds per cell (UnityEngine.Random.Range); the kinds pay 2, 3, 5, 7 and 10.
//
// A round, as PopupSlot drives it:
//   Activate()   -> onActivated
//   StartRound() -> onRoundStart
//   Play()       -> the reels start: onReelStart for each reel (isFirstReel on the first), the state
//                   changes (onSlotStateChange)
//   Play() again, or autoStopTime seconds later -> the symbols are drawn and the reels stop one by
//                   one, reelStopInterval apart: onReelStop for each reel
//   then         -> onProcessHit for each line of three equal symbols (the three rows and the two
//                   diagonals; payout = the symbol's value x the bet), smallest payout first, so the
//                   biggest comes last; then onRoundComplete.
// Disabling the slot (despawn, or its popup going away) ends it: onDeactivated. Listeners stay
// until their owner removes them, as with any UnityEvent.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace CSFramework
{
    /// <summary>A reel event; the instance passed to listeners tells which reel.</summary>
    public class ReelInfo : UnityEvent<ReelInfo>
    {
        public bool isFirstReel { get; internal set; }
    }

    /// <summary>A hit event; the instance passed to listeners carries the line's payout.</summary>
    public class HitInfo : UnityEvent<HitInfo>
    {
        public int payout;
    }

    /// <summary>Draws the symbols on the reels.</summary>
    public class SymbolGen
    {
        public const int Reels = 3;
        public const int Rows = 3;

        /// <summary>Payout of each symbol kind (the index is the kind).</summary>
        public static readonly int[] payouts = { 2, 3, 5, 7, 10 };

        /// <summary>The symbol kind on each cell, [reel, row].</summary>
        public int[,] symbols = new int[Reels, Rows];

        public void Generate()
        {
            for (int reel = 0; reel < Reels; reel++)
                for (int row = 0; row < Rows; row++)
                    symbols[reel, row] = UnityEngine.Random.Range(0, payouts.Length);
        }
    }

    public class CustomSlot : MonoBehaviour
    {
        [Serializable]
        public class Callbacks
        {
            public UnityEvent onActivated = new UnityEvent();
            public UnityEvent onDeactivated = new UnityEvent();
            public UnityEvent onRoundStart = new UnityEvent();
            public UnityEvent onRoundComplete = new UnityEvent();
            public UnityEvent onSlotStateChange = new UnityEvent();
            public ReelInfo onReelStart = new ReelInfo();
            public ReelInfo onReelStop = new ReelInfo();
            public HitInfo onProcessHit = new HitInfo();
        }

        enum State { Idle, Spinning, Stopping }

        public Callbacks callbacks = new Callbacks();
        public SymbolGen symbolGen = new SymbolGen();

        /// <summary>Seconds the reels spin before they stop by themselves.</summary>
        public float autoStopTime = 3f;
        /// <summary>Seconds between one reel stopping and the next.</summary>
        public float reelStopInterval = 0.3f;

        [NonSerialized] State state;
        [NonSerialized] bool activated, roundStarted;
        [NonSerialized] int bet = 1;
        [NonSerialized] int spinCount;

        void Awake()
        {
            // A cloned slot gets its own callbacks and reels, not the prefab's.
            callbacks = new Callbacks();
            symbolGen = new SymbolGen();
        }

        public void Activate()
        {
            if (activated) return;
            activated = true;
            callbacks.onActivated.Invoke();
        }

        public void StartRound()
        {
            if (roundStarted) return;
            roundStarted = true;
            callbacks.onRoundStart.Invoke();
        }

        /// <summary>The bet multiplies every payout.</summary>
        public void SetBet(int bet)
        {
            this.bet = bet;
        }

        /// <summary>Starts the reels; while they spin, stops them. Ignored while they are stopping.</summary>
        public void Play()
        {
            if (!activated)
            {
                Debug.LogWarning("CustomSlot: Play before Activate");
                return;
            }
            if (state == State.Idle) StartSpin();
            else if (state == State.Spinning) Stop();
        }

        void StartSpin()
        {
            StartRound();
            SetState(State.Spinning);
            for (int i = 0; i < SymbolGen.Reels; i++)
                callbacks.onReelStart.Invoke(new ReelInfo { isFirstReel = i == 0 });
            StartCoroutine(AutoStop(++spinCount));
        }

        IEnumerator AutoStop(int spin)
        {
            yield return new WaitForSeconds(autoStopTime);
            if (spin == spinCount && state == State.Spinning) Stop();
        }

        void Stop()
        {
            SetState(State.Stopping);
            StartCoroutine(StopReels());
        }

        IEnumerator StopReels()
        {
            symbolGen.Generate();
            for (int i = 0; i < SymbolGen.Reels; i++)
            {
                if (i > 0) yield return new WaitForSeconds(reelStopInterval);
                callbacks.onReelStop.Invoke(new ReelInfo { isFirstReel = i == 0 });
            }

            foreach (HitInfo hit in Hits())
                callbacks.onProcessHit.Invoke(hit);

            roundStarted = false;
            SetState(State.Idle);
            callbacks.onRoundComplete.Invoke();
        }

        /// <summary>Lines of three equal symbols (three rows, two diagonals), smallest payout first.</summary>
        List<HitInfo> Hits()
        {
            int[,] s = symbolGen.symbols;
            var lines = new List<int[]>();
            for (int row = 0; row < SymbolGen.Rows; row++) lines.Add(new[] { s[0, row], s[1, row], s[2, row] });
            lines.Add(new[] { s[0, 0], s[1, 1], s[2, 2] });
            lines.Add(new[] { s[0, 2], s[1, 1], s[2, 0] });

            var hits = new List<HitInfo>();
            foreach (int[] line in lines)
                if (line[0] == line[1] && line[1] == line[2])
                    hits.Add(new HitInfo { payout = SymbolGen.payouts[line[0]] * bet });
            hits.Sort((a, b) => a.payout.CompareTo(b.payout));
            return hits;
        }

        void SetState(State value)
        {
            state = value;
            callbacks.onSlotStateChange.Invoke();
        }

        void OnDisable()
        {
            // The engine stops this object's coroutines; the round ends with them.
            state = State.Idle;
            roundStarted = false;
            spinCount++;
            if (activated)
            {
                activated = false;
                callbacks.onDeactivated.Invoke();
            }
        }
    }
}
