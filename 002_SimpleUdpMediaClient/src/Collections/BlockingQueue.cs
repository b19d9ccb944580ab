/*
 * Bounded first-in-first-out queue shared between producer and consumer threads, holding at most
 * capacity elements (30 by default). Every access to the inner queue happens under operationLock.
 * EnqueueLock and DequeueLock let only one producer and one consumer act at a time, so a blocked
 * Enqueue or Dequeue also holds back other callers on its side. Enqueue waits on hasSpaceEvent,
 * which each removal sets, and Dequeue waits on hasDataEvent, which each insertion sets. Offer and
 * Peek do not block: they give up at once when another thread holds their side's lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SimpleUdpMediaClient.Collections
{
    public class BlockingQueue<T>
    {
        private Queue<T> elementQueue;
        private int capacity                    = 30;
        /// <summary>
        /// These are auto-reset events. A Set made while nobody waits stays signalled until the
        /// next WaitOne, which then returns at once and clears it.
        /// </summary>
        private AutoResetEvent hasDataEvent;
        private AutoResetEvent hasSpaceEvent;
        private Object operationLock;
        private Object EnqueueLock;
        private Object DequeueLock;

        public BlockingQueue() : this(30)
        {
        }

        public BlockingQueue(int capacity)
        {
            this.capacity               = capacity;
            elementQueue                = new Queue<T>(capacity);
            operationLock               = new Object();
            EnqueueLock                 = new Object();
            DequeueLock                 = new Object();
            hasDataEvent                = new AutoResetEvent(false);
            hasSpaceEvent               = new AutoResetEvent(false);
        }

        public void Enqueue(T element)
        {
            bool WaitingForSpace        = false;

            Monitor.Enter(EnqueueLock);
            Monitor.Enter(operationLock);

            try{
                    if (elementQueue.Count < capacity)
                    {
                        elementQueue.Enqueue(element);
                        hasDataEvent.Set();
                    }
                    else
                    {
                        // The Reset happens under operationLock, and every Set of hasSpaceEvent is
                        // also made under that lock, so only a removal after this check can
                        // release the wait. A Set that lands between releasing the lock and
                        // WaitOne is kept by the event, so the wakeup is not lost.
                        hasSpaceEvent.Reset();
                        WaitingForSpace = true;
                        // operationLock is released so a consumer can get in and remove an
                        // element. EnqueueLock stays held, which keeps other producers out while
                        // this one waits.
                        Monitor.Exit(operationLock);
                        hasSpaceEvent.WaitOne();
                        Monitor.Enter(operationLock);
                        WaitingForSpace = false;
                        elementQueue.Enqueue(element);
                        hasDataEvent.Set();
                    }
            }finally
            {
                // The flag is true only between releasing operationLock and entering it again. An
                // exception thrown during the wait therefore does not try to exit a lock this
                // thread no longer holds.
                if (!WaitingForSpace)                   Monitor.Exit(operationLock);
                Monitor.Exit(EnqueueLock);
            }
        }

        public bool Offer(T element)
        {
            bool Result                     = false;

            // TryEnter without a timeout fails at once if another producer holds EnqueueLock,
            // including one blocked in Enqueue. Offer then returns false without touching the
            // queue; it also returns false when the queue is full.
            if (Monitor.TryEnter(EnqueueLock))
            {
                try{
                        if (Monitor.TryEnter(operationLock, Timeout.Infinite))
                        {
                            try{
                                    if (elementQueue.Count < capacity)
                                    {
                                        elementQueue.Enqueue(element);
                                        hasDataEvent.Set();
                                        Result                              = true;
                                    }
                            }finally
                            {
                                Monitor.Exit(operationLock);
                            }
                        }
                }finally
                {
                    Monitor.Exit(EnqueueLock);
                }
            }
        
            return Result;
        }

        public T Dequeue()
        {
            bool WaitingForData         = false;
            T Result                    = default(T);

            Monitor.Enter(DequeueLock);
            Monitor.Enter(operationLock);

            try
            {
                if(elementQueue.Count > 0)
                {
                    Result              = elementQueue.Dequeue();
                    hasSpaceEvent.Set();
                }else
                {
                    hasSpaceEvent.Set();
                    hasDataEvent.Reset();
                    WaitingForData      = true;
                    Monitor.Exit(operationLock);
                    // The wait happens with DequeueLock held, so further consumers queue up on
                    // that lock until this one has taken the element that caused hasDataEvent to
                    // be set.
                    hasDataEvent.WaitOne();
                    Monitor.Enter(operationLock);
                    WaitingForData      = false;
                    Result              = elementQueue.Dequeue();
                    hasSpaceEvent.Set();
                }
            }finally
            {
                if (!WaitingForData)                    Monitor.Exit(operationLock);
                Monitor.Exit(DequeueLock);
            }

            return Result;
        }

        /// <summary>
        /// Non-blocking removal. If no other consumer holds DequeueLock and the queue is not empty,
        /// it takes the head element into element and returns true; otherwise it returns false with
        /// element left at default(T).
        /// </summary>
        public bool Peek(out T element)
        {
            bool Result                 = false;
            element                     = default(T);

            if (Monitor.TryEnter(DequeueLock))
            {
                try{
                        if (Monitor.TryEnter(operationLock, Timeout.Infinite))
                        {
                            try
                            {
                                if(elementQueue.Count > 0)
                                {
                                    element         = elementQueue.Dequeue();
                                    hasSpaceEvent.Set();
                                    Result          = true;
                                }
                            }finally
                            {
                                Monitor.Exit(operationLock);
                            }
                        }
                }finally
                {
                    Monitor.Exit(DequeueLock);
                }
            }

            return Result;
        }

        /// <summary>
        /// The count is read under operationLock, so it never sees a half-done insert or removal,
        /// but it can be out of date as soon as the lock is released.
        /// </summary>
        public int Count()
        {
            Monitor.Enter(operationLock);
            try{
                return elementQueue.Count;
            }finally
            {
                Monitor.Exit(operationLock);
            }
        }
    }
}
