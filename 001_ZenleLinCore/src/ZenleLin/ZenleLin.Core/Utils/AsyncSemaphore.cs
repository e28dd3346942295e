using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenleLin.Core.Utils
{
    public class AsyncSemaphore
    {
        private readonly Queue<TaskCompletionSource<bool>> _queueWaiters = new Queue<TaskCompletionSource<bool>>();

        public AsyncSemaphore()
        {

        }

        public Task WaitAsync()
        {
            return WaitAsync(0);
        }

        private void SetTimeoutThread(int ms)
        {
            Task.Run(async () =>
                {
                    await Task.Delay(ms);
                    TaskCompletionSource<bool> toRelease = null;

                    lock (_queueWaiters)
                    {
                        if (_queueWaiters.Count > 0)
                        {
                            toRelease = _queueWaiters.Dequeue();
                        }
                    }

                    if (toRelease != null)
                    {
                        toRelease.SetResult(false);
                    }
                });
     
        }

        public Task WaitAsync(int ms)
        {
            if (ms > 0)
            {
                this.SetTimeoutThread(ms);
            }

            lock (_queueWaiters)
            {
                var waiter = new TaskCompletionSource<bool>();
                _queueWaiters.Enqueue(waiter);
                return waiter.Task;
            }
        }


        public void Release()
        {
            TaskCompletionSource<bool> toRelease = null;
            lock (_queueWaiters)
            {
                if (_queueWaiters.Count > 0)
                {
                    toRelease = _queueWaiters.Dequeue();
                }
            }

            if (toRelease != null)
            {
                toRelease.SetResult(true);
            }
        }

    }
}
