/*
 * Holds a text, a width, an optional key and read-only, merged and visible flags, and tells
 * subscribers through Changed when ReadOnly, Width, Text or Merged is set. Key and Visible change
 * silently, and the constructors assign fields directly, so creating an instance raises nothing.
 * Handlers are added and removed with a lock-free compare-and-swap loop, so concurrent
 * subscriptions from several threads are not lost.
 */
using System;
using System.Collections.Generic;

namespace JalneVia
{
    public class BravaVo
    {
        public delegate void ChangedEventHandler(object sender);
        ChangedEventHandler h;
        public event ChangedEventHandler Changed
        {
            add
            {
                // Take the current list, build a combined one and store it only if no other thread
                // replaced h meanwhile; otherwise retry with the fresh value.
                ChangedEventHandler compare, exchange;
                do
                {
                    compare = this.h;
                    exchange = (ChangedEventHandler)Delegate.Combine(compare, value);
                }
                while (System.Threading.Interlocked.CompareExchange<ChangedEventHandler>(ref this.h,
                        exchange, compare) != compare);
            }
            remove
            {
                ChangedEventHandler compare, exchange;
                do
                {
                    compare = this.h;
                    // Removing a handler that was never added leaves the list unchanged, so the
                    // swap still succeeds and nothing happens.
                    exchange = (ChangedEventHandler)Delegate.Remove(compare, value);
                }
                while (System.Threading.Interlocked.CompareExchange<ChangedEventHandler>(ref this.h,
                        exchange, compare) != compare);
            }
        }

        private void RaiseChangedEvent()
        {
            // The sender is this instance; with no subscribers the call does nothing.
            if (h != null)
                h(this);
        }

        bool readOnly;

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set 
            {
                this.readOnly = value;
                // Changed fires on every set, even when the new value equals the old one.
                RaiseChangedEvent();   
            }
        }
        int width;

        public int Width
        {
            get { return this.width; }
            set 
            {
                this.width = value;
                RaiseChangedEvent();
            }
        }

        string text;
        public string Text
        {
            get { return this.text; }
            set 
            {
                this.text = value;
                RaiseChangedEvent();
            }
        }
        bool merged = false;
        internal bool Merged
        {
            get { return merged; }
            set { merged = value; RaiseChangedEvent(); }
        }

        /// <summary>
        /// Fields are set directly here, so no Changed event fires while the object is being built.
        /// </summary>
        internal BravaVo(string text, int width)
        {
            this.text = text;
            this.width = width;
        }

        string key;
        public string Key
        {
            get { return key; }
            // Unlike Text or Width, setting Key raises no Changed event.
            set { key = value; }
        }
        internal BravaVo(string text, int width, string key)
        {
            this.text = text;
            this.width = width;
            this.key = key;
        }

        internal BravaVo(string text, int width, bool readOnly)
        {
            this.text = text;
            this.width = width;
            this.readOnly = readOnly;
        }
        internal BravaVo(string text, int width, string key, bool readOnly)
        {
            this.text = text;
            this.width = width;
            this.key = key;
            this.readOnly = readOnly;
        }
        #region Visible
        bool visible = true;
        public bool Visible
        {
            get { return this.visible; }
            // Visible starts true and, like Key, changes without raising Changed.
            set { this.visible = value; }
        }
        #endregion
    }
}
