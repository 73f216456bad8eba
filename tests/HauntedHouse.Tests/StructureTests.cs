/*
 * Tests the linked structures: the queue's first-in first-out order and its underflow when empty,
 * and a list whose removals at either end must keep its ends right for later adds.
 */
using HauntedHouse.structures;
using Xunit;

namespace HauntedHouse.Tests
{
    public class StructureTests
    {
        [Fact]
        public void theQueueIsFirstInFirstOutAndUnderflowsWhenEmpty()
        {
            SolrorelQueue<int> queue = new SolrorelQueue<int>();
            queue.Enqueue(1);
            queue.Enqueue(2);
            Assert.Equal(1, queue.Dequeue());
            queue.Enqueue(3);

            Assert.Equal(2, queue.Dequeue());
            Assert.Equal(3, queue.Dequeue());
            // The queue must still accept items after it underflows, so emptying it has to clear
            // the tail as well as the head.
            Assert.Throws<UnderflowException>(() => queue.Dequeue());
            queue.Enqueue(4);
            Assert.Equal(4, queue.Dequeue());
        }

        [Fact]
        public void removingFromAListKeepsItsEndsForLaterAdds()
        {
            SolrorelList<string> list = new SolrorelList<string>();
            list.Add("a");
            list.Add("b");
            list.Add("c");

            Assert.True(list.Remove("c"));
            Assert.True(list.Remove("a"));
            Assert.False(list.Remove("x"));
            // Removing "c" and "a" moved both ends, so "d" must follow "b".
            list.Add("d");

            Assert.Equal(new[] { "b", "d" }, list);
            Assert.Equal(2, list.Count);
            list.Clear();
            Assert.True(list.Empty());
            list.Add("e");
            Assert.Equal(new[] { "e" }, list);
        }
    }
}
