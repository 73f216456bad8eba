/*
 * Base for level generators. Indexing or calling getLevel builds a fresh level through the
 * subclass's generate, passing the stored game instance. One shared Random drives every choice.
 * The seed constructor makes a repeatable Random but leaves the instance null.
 */
using System;

namespace HauntedHouse.model.level {
	/// <summary> Super class for all generators.
	/// </summary>
	abstract class AbstractLevelGenerator : LevelGenerator, LevelProvider {
        /// <summary>
        /// Reading calls generate every time, so each read builds a new Level. Setting a level by
        /// index is not supported.
        /// </summary>
        public Level this[int i] { get { return getLevel( i ); } set { throw new NotSupportedException(); } }
        public Level getLevel(int level)
        {
            return generate(instance, level);
        }
        public AbstractLevelGenerator(GameInstance instance)
        {
            this.instance = instance;
            rand = new Random();
            // -1 marks that no seed was given.
            seed = -1;
        }
        public AbstractLevelGenerator(int seed)
        {
            this.seed = seed;
            rand = new Random(seed);
        }
        public Random Rand { get { return rand; } }
        public int Seed { get { return seed; } }
        public GameInstance Instance { get { return instance; } }
        private readonly Random rand; 
		private readonly int seed; 
		private readonly GameInstance instance;
		public abstract Level generate(GameInstance instance, int levelCount);
    }
}
