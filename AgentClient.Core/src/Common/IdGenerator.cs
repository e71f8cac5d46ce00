/*
 * Thread-safe counter whose ids rise by one from the offset and wrap to 1 after reaching the
 * limit. For example, offset 0 and limit 3 yield 1, 2, 3, 1, 2.
 */
namespace AgentClient.Core.Common
{
    public class IdGenerator
    {
        private int id;
        private int limit;
        private readonly object idSync = new object();

        public IdGenerator()
        {
            Id = 0;
            limit = int.MaxValue;
        }

        public IdGenerator(int offset)
        {
            Id = offset;
            limit = int.MaxValue;
        }

        public IdGenerator(int offset, int limit)
        {
            Id = offset;
            this.limit = limit;
        }

        /// <summary>
        /// Increment and read happen under one lock, so concurrent callers get distinct values
        /// between wraps. An offset already at or above the limit makes the first call return 1.
        /// </summary>
        public int GenerateId()
        {
            lock (idSync)
            {
                if (Id < limit)
                    Id++;
                else
                    Id = 1;
                return Id;
            }
        }

        public int Id
        {
            get
            {
                // GenerateId reads Id while holding this same lock; Monitor is reentrant, so this
                // does not deadlock.
                lock (idSync)
                {
                    return id;
                }
            }
            private set { id = value; }
        }
    }
}
