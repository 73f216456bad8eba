/*
 * Groups mobile entities of one type in a list. add appends, and remove drops the first matching
 * entry, if there is one.
 */
using System.Collections.Generic;

namespace HauntedHouse.model {
    class Mob<T> : Teleportable, Updatable where T : MobileEntity {
        private readonly List<T> entities = new List<T>();

        public Mob() {

        }

        public void add(T entity) {
            entities.Add(entity);
        }

        public void remove(T entity) {
            entities.Remove(entity);
        }

        public void update(int type) {
            
        }

        public void teleport(Location location) {
            
        }
    }
}
