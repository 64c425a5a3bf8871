// Stand-in for the Unity engine (not Unity itself): the game clock and coroutines. A coroutine runs
// at once up to its first yield; the host advances the clock, and each WaitForSeconds resumes once
// its time has passed, earliest first.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        private static float time;

        private static readonly List<(float due, long order, IEnumerator routine)> waiting = new List<(float, long, IEnumerator)>();
        private static long started;

        public static int coroutinesWaiting => waiting.Count;

        internal static void step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
                waiting.Add((time + wait, started++, routine));
            }
        }

        // Host side: moves the clock on by seconds, resuming what falls due on the way.
        public static void Advance(float seconds)
        {
            float end = time + seconds;
            while (true)
            {
                int next = -1;
                for (int i = 0; i < waiting.Count; i++)
                {
                    if (waiting[i].due <= end && (next < 0 || waiting[i].due < waiting[next].due
                        || (waiting[i].due == waiting[next].due && waiting[i].order < waiting[next].order)))
                    {
                        next = i;
                    }
                }
                if (next < 0)
                {
                    break;
                }
                var entry = waiting[next];
                waiting.RemoveAt(next);
                time = entry.due;
                step(entry.routine);
            }
            time = end;
        }
    }
}
