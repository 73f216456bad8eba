/*
 * A singly linked node that holds one value and a link to the next node. ToString joins this value
 * with the text of all the nodes after it.
 */
using System;

namespace HauntedHouse.structures {
     class SolrorelNode<T> {
        private T data;
        private SolrorelNode<T> next;

        public T Data { get => data; set => data = value; }
        public SolrorelNode<T> Next { get => next; set => next = value; }

        public SolrorelNode(T data) {
            this.data = data;
        }

        public override String ToString() {
            return data + "" + next;
        }
    }
}
