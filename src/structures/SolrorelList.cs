using System;

namespace HauntedHouse.structures
{
    /**
     * Single linked list where <i>items</i> are added to the end of the list.
     * <p>
     * This structure will accept <i>NULL</i> items.
     */
    class SolrorelList<T> : SolrorelNodeStructure<T>
    {
        /// <summary>
        /// Walks from head on every read, so access costs O(n). A negative or too-large index
        /// throws IndexOutOfRangeException.
        /// </summary>
        public T this[int i]
        {
            get 
            {
                SolrorelNode<T> t = head;
                int c = 0;
                while (t != null)
                {
                    if(c == i)
                    {
                        return t.Data;
                    }
                    t = t.Next;
                    ++c;
                }
                throw new IndexOutOfRangeException();
            }
            set
            {
                return;
            }
        }

        /**
         * Default constructor
         */
        public SolrorelList()
        {
        }

        /**
         * Adds an item to the end of the list
         *
         * @param data item to add to list
         */
        public void Add(T data)
        {
            SolrorelNode<T> temp = new SolrorelNode<T>(data);
            // On an empty list, head and tail both point to the first node.
            if (head == null)
            {
                head = temp;
                tail = temp;
            }
            else
            {
                tail.Next = temp;
                tail = temp;
            }
            count++;
        }

        /**
         * Add all items in a Structure to the tail end of the list
         *
         * @param structure
         */
        public void AddRange(SolrorelNodeStructure<T> structure)
        {
            // Appends items in enumeration order.
            foreach (T data in structure)
            {
                Add(data);
            }
        }
    }
}
