/*
 * Hands out reusable objects from a stack: the constructor fills it with size new instances, Add
 * puts items back, and Pop takes the last added item or builds a new one when empty.
 */
using System.Collections.Generic;
using Torrarex.GameEngine.Core;

namespace Torrarex.Toolbox
{
    public interface IPoolable
    {
        void Initialize();
    }

    public class Pool<T> where T : IPoolable, new()
    {
        private Stack<T> Free = new Stack<T>();
        private int Size;

        public Pool(int size)
        {
            this.Size = size;
            for(int i = 0; i < this.Size; i++)
            {
                this.Free.Push(new T());
            }
        }

        public void Add(T item)
        {
            this.Free.Push(item);
        }

        public T Pop()
        {
            T item;

            if (this.Free.Count > 0)
            {
                item = this.Free.Pop();
            }
            else
            {
                item = new T();
                Console.WriteLine("WARNING: " + typeof(T) + " pool forced to grow");
            }

            // Runs for reused and newly built items alike before either is returned.
            item.Initialize();

            return item;
        }
    }
}
