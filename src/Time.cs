/*
 * Lazily creates one shared Time object whose currentTimeMillis divides the local clock's ticks by
 * TicksPerMillisecond (10,000 ticks of 100 ns each).
 */
using System;

namespace HauntedHouse {
    internal class Time
    {
        private static Time instance;
        public static Time Instance { get { if (instance == null) { instance = new Time(); } return instance; } }
        public long currentTimeMillis() {
			return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }
        public override String ToString() {
			return "Time";
		}
    }
}
