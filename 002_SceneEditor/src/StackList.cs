/*
 * A capacity-bounded stack of edit actions whose top is index 0; Push inserts at the front, Pop
 * takes from the front, and every Push, Pop and Clear raises Changed, with ClearList true only
 * when Push is asked for it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SceneEditor
{
    public class ChangedEventArgs : EventArgs
    {
        public bool ClearList;

        public ChangedEventArgs(bool clearList)
        {
            this.ClearList = clearList;
        }
    }

    public class StackList : System.Collections.CollectionBase 
    {
        public delegate void ChangedEventHandler(object sender, ChangedEventArgs e);

        public event ChangedEventHandler Changed;

        public EditAction Pop()
        {
            // An empty list makes List[0] throw, so callers check Count before popping.
            object action = List[0];
            InnerList.RemoveAt(0);
            OnChanged(new ChangedEventArgs(false));

            return (EditAction)action;
        }

        public StackList(int capacity) 
            : base(capacity)
        {
        }

        protected virtual void OnChanged(ChangedEventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }

        //  protected virtual method called before the Clear operation occurs
        protected override void OnClear() 
        {
            base.OnClear();
        }

        /// <summary>
        /// A new edit: pushes with clearList true, so the redo stack is emptied.
        /// </summary>
        public void Push(EditAction action)
        {
            Push(action, true);
        }

        public void Push(EditAction action, bool clearList)
        {
            // When full, the oldest action at the end is dropped first: with capacity 3 and three
            // actions, index 2 goes and the new one lands at 0.
            if ((this.Count + 1) > this.Capacity)
                InnerList.RemoveAt(this.Count - 1); // zero-based collection

            List.Insert(0, action);
            OnChanged(new ChangedEventArgs(clearList));
        }

        public void Clear()
        {
            InnerList.Clear();
            OnChanged(new ChangedEventArgs(false));
        }
    }
}
