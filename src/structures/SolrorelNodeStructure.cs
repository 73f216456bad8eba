/*
 * Keeps a singly linked chain of nodes in the head, tail and count fields, which subclasses such
 * as the queue share and must keep consistent as they add and take nodes at the ends. Removal of
 * any item, clearing and enumeration here all walk that chain from head to tail.
 */
using System.Collections;
using System.Collections.Generic;

namespace HauntedHouse.structures {
    /// <summary>
    /// Base of the structures built from a chain of SolrorelNodes, from head to tail.
    /// </summary>
    abstract class SolrorelNodeStructure<T> : IEnumerable<T> {
        protected SolrorelNode<T> head;
        protected SolrorelNode<T> tail;
        protected int count;

        public int Count { get => count; }

        public bool Empty() {
            return count == 0;
        }

        /// <summary>
        /// Removes the first node holding the item; returns false when there is none.
        /// </summary>
        public bool Remove(T data) {
            SolrorelNode<T> previous = null;
            // Searches linearly from the head, carrying the previous node so the match can be
            // unlinked; the default equality comparer lets a null item match a null node.
            for (SolrorelNode<T> node = head; node != null; node = node.Next) {
                if (EqualityComparer<T>.Default.Equals(node.Data, data)) {
                    if (previous == null) {
                        head = node.Next;
                    } else {
                        previous.Next = node.Next;
                    }
                    // Removing the last node moves tail back to previous, which is null for a
                    // one-node chain, so head and tail both end up null.
                    if (node == tail) {
                        tail = previous;
                    }
                    count--;
                    return true;
                }
                previous = node;
            }
            return false;
        }

        public void Clear() {
            head = null;
            tail = null;
            count = 0;
        }

        public IEnumerator<T> GetEnumerator() {
            // The walk is deferred and starts only when enumeration begins, following the links as
            // they stand then.
            for (SolrorelNode<T> node = head; node != null; node = node.Next) {
                yield return node.Data;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
