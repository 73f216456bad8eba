/*
 * A last-in, first-out stack built on linked nodes. Push puts a new node in front of head, Pop
 * unlinks head and returns its value, and both keep count in step. Pop and Peek throw
 * UnderflowException when the stack is empty.
 */
using System.Collections.Generic;

namespace HauntedHouse.structures {
     class SolrorelStack<T> : SolrorelNodeStructure<T> {
        public SolrorelStack() {

        }

        public void Push(T data) {
            // Both branches give the same result, because a new node's Next already starts as
            // null.
            if (head == null) {
                head = new SolrorelNode<T>(data);
            } else {
                SolrorelNode<T> newData = new SolrorelNode<T>(data);
                newData.Next = head;
                head = newData;
            }
            count++;
        }

        public T Pop() {
            if (Empty()) {
                throw new UnderflowException("Stack is empty!");
            }

            T data = head.Data;
            head = head.Next;
            count--;
            return data;
        }

        public T Peek() {
            if (Empty()) {
                throw new UnderflowException("Stack is empty!");
            }

            return head.Data;
        }
    }
}
