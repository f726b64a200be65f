using System;
using System.Collections.Generic;
using System.Threading;

namespace CyraRa.Utility
    {
    /// <summary>
    /// Base class for a command that runs on a thread pool thread and can be paused and cancelled.
    /// </summary>
    public abstract class LowPriorityCommand
        {
        /// <summary>
        /// This event is used to notify whoever is observing execution how the process is progressing.
        /// </summary>
        public event ProgressEventArgs.ProgressEventHandler Notify;

        /// <summary>
        /// Command has been cancelled.
        /// </summary>
        protected bool mCancelled;
        /// <summary>
        /// Whether is this command has run to completion
        /// </summary>
        protected bool mDone;
        /// <summary>
        /// Command has been paused.
        /// </summary>
        protected bool mPaused;
        /// <summary>
        /// This is reset while the command is paused.
        /// </summary>
        protected ManualResetEvent mPauseHandle;
        /// <summary>
        /// Thread priority applied when the pool thread starts running DoCommand. Changing it after
        /// Run has queued the work may not take effect.
        /// </summary>
        private ThreadPriority mPriority;
        /// <summary>
        /// After command completes this is whatever result command returned.
        /// </summary>
        protected Object mResult;

        /// <summary>
        /// Initializes a new command that is neither running, paused nor cancelled.
        /// </summary>
        public LowPriorityCommand()
            {
            mDone = false;
            mCancelled = false;
            mPaused = false;
            mResult = null;
            // Created signalled so WaitOne does not block until Pause resets it.
            mPauseHandle = new ManualResetEvent(true);
            mPriority = ThreadPriority.Normal;
            }

        /// <summary>
        /// This is the set of things that this command does.
        /// </summary>
        protected abstract void DoCommand();

        /// <summary>
        /// Has command been cancelled.
        /// </summary>
        public bool Cancelled
            {
            get { return mCancelled; }
            }

        /// <summary>
        /// Stop the command.
        /// </summary>
        public void Cancel()
            {
            // Cancel, Pause and Run take the same lock, so each one's flag change and its change
            // to the pause handle happen together.
            lock (this)
                {
                // If we're done doing what we have to do, return.
                if (mDone)
                    return;

                mCancelled = true;
                mPaused = false;
                // Setting the handle releases a worker blocked in WaitOne, so it can see
                // mCancelled and stop instead of waiting for a Run that may never come.
                mPauseHandle.Set();
                }

            return;
            }

        /// <summary>
        /// Has command run to completion
        /// </summary>
        public bool Done
            {
            get { return mDone; }
            }

        /// <summary>
        /// Is command paused
        /// </summary>
        public bool Paused
            {
            get { return mPaused; }
            }

        /// <summary>
        /// Stop the command temporarily.
        /// </summary>
        public void Pause()
            {
            lock (this)
                {
                // If we're done doing what we have to do, return.
                if (mDone)
                    return;

                mPaused = true;
                // Only resets the handle. The worker stops only when DoCommand next calls WaitOne,
                // so a command that never calls it cannot be paused.
                mPauseHandle.Reset();
                }

            return;
            }

        /// <summary>
        /// Fire an event for whoever is observing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void ProgressEvent(Object sender, ProgressEventArgs args)
            {
            // Fire an event if anyone is listening, otherwise ignore.
            if (Notify != null)
                Notify(sender, args);
            }

        /// <summary>
        /// Convenience method, same effect as ProgressEvent.
        /// </summary>
        /// <param name="pea">ProgressEventArgs to send to whoever is listening</param>
        public void ShowProgress(ProgressEventArgs pea)
            {
            ProgressEvent(this, pea);
            }

        /// <summary>
        /// Convenience method, same effect as ProgressEvent.
        /// </summary>
        /// <param name="message">Message strng to send</param>
        /// <param name="progress">How far along the process we are</param>
        /// <param name="type">flag saying what type of message this is</param>
        public void ShowProgress(String message, int progress, int type)
            {
            ProgressEvent(this, new ProgressEventArgs(message, progress, type));
            }
        
        /// <summary>
        /// Start the command, or resume it if it is paused.
        /// </summary>
        public void Run()
            {
            // A paused command is resumed in place by setting the handle. Otherwise a new pool
            // work item is queued, so calling Run twice without pausing runs DoCommand twice.
            lock (this)
                {
                // If we're done doing what we have to do, return.
                if (mDone)
                    return;

                // Same for the unpausing case.
                if (mPaused)
                    {
                    mPaused = false;
                    mPauseHandle.Set();
                    }
                else
                    {
                    // Queue up async callback for thread pool to get us going.
                    // We get a callback at the passed-in method when we're called, and
                    // it calls our DoCommand method.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(CommandThread), this);
                    }
                }
            }

        static private void CommandThread(object state)
            {
            if (state != null)
                {
                LowPriorityCommand cmd = (LowPriorityCommand)state;
                try
                    {
                    // Pool threads are reused, so this priority and name stay on the thread after
                    // DoCommand returns.
                    Thread.CurrentThread.Priority = cmd.Priority;

                    // Try to name the thread.  Works if we're the only thread
                    // using this LowPriorityCommand.
                    if (Thread.CurrentThread.Name == null)
                        Thread.CurrentThread.Name = cmd.GetType().ToString();
                    }
                catch (System.InvalidOperationException)
                    {
                    // Couldn't name the thread: someone else named it first.
                    }

                // Exceptions from DoCommand are not caught here. They escape on a pool thread, and
                // nothing in this class sets mDone.
                cmd.DoCommand();
                }
            }

        /// <summary>
        /// Block while the command is paused.
        /// </summary>
        public void WaitOne()
            {
            // Returns at once unless paused. DoCommand should call this at safe points and check
            // Cancelled after it returns.
            mPauseHandle.WaitOne();
            }

        /// <summary>
        /// The priority at which to run the client.  The intent is to set this to Lowest.
        /// </summary>
        public ThreadPriority Priority
            {
            get { return mPriority; }
            set { mPriority = value; }
            }

        /// <summary>
        /// After command is done, this is the result of the command.
        /// </summary>
        public Object Result
            {
            get { return mResult; }
            }
        }
    }
