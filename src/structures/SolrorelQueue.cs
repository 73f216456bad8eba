namespace HauntedHouse.structures {
     /// <summary>
     /// First in, first out: Enqueue adds at the tail and Dequeue takes from the head.
     /// </summary>
     class SolrorelQueue<T> : SolrorelNodeStructure<T> {
        public void Enqueue(T data) {
            SolrorelNode<T> node = new SolrorelNode<T>(data);
            if (head == null) {
                head = node;
            } else {
                tail.Next = node;
            }
            tail = node;
            count++;
        }

        /// <summary>
        /// An empty queue throws UnderflowException, as the stack does.
        /// </summary>
        public T Dequeue() {
            if (Empty()) {
                throw new UnderflowException("Queue is empty!");
            }

            T data = head.Data;
            head = head.Next;
            if (head == null) {
                tail = null;
            }
            count--;
            return data;
        }
    }
}
