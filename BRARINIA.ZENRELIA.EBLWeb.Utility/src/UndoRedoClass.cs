/*
 * Keeps an undo/redo history of text snapshots with caret positions, committing a change only
 * after editing pauses. TextChanged stores the latest text and sets a countdown of 4. A background
 * thread ticks every 250 ms under syncObject and appends the pending snapshot when the countdown
 * reaches zero, which is 0.75 to 1 s after the last change. Undo and Redo first flush any pending
 * snapshot, then move the index now through st_list and pos_list, which are kept at equal length.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public class UndoRedoClass : IDisposable
    {
        private object syncObject = new object();
        private bool flg;
        private int count;
        private string bk_text;
        private int bk_pos;

        private List<string> st_list;
        private List<int> pos_list;
        private int now;

        private void worker()
        {
            while (flg)
            {
                Monitor.Enter(syncObject);
                if (count > 0)
                {
                    count--;
                    if (count == 0)
                    {
                        add(bk_text, bk_pos);
                    }
                }
                Monitor.Exit(syncObject);

                Thread.Sleep(250);
            }
        }

        public UndoRedoClass()
        {
            st_list = new List<string>();
            pos_list = new List<int>();
            flg = true;
            Init("", 0);
            Thread th = new Thread(new ThreadStart(this.worker));
            th.IsBackground = true;
            th.Start();
        }

        public void Init(string initial_text, int initial_pos)
        {
            Monitor.Enter(syncObject);

            st_list.Clear();
            st_list.Add(initial_text);
            pos_list.Clear();
            pos_list.Add(initial_pos);

            now = 0;

            count = 0;
            bk_text = "";
            bk_pos = 0;

            Monitor.Exit(syncObject);
        }

        void IDisposable.Dispose()
        {
            del();
        }

        /// <summary>
        /// Ignores a snapshot equal to the current entry; otherwise drops the redo entries after
        /// now before appending. Example: with [a,b,c] and now 1 after an undo, adding d gives
        /// [a,b,d] and now 2.
        /// </summary>
        private void add(string str, int pos)
        {
            if (str == st_list[now]) return;

            if (st_list.Count > now + 1)
            {
                st_list.RemoveRange(now + 1, st_list.Count - (now + 1));
                pos_list.RemoveRange(now + 1, pos_list.Count - (now + 1));
            }

            st_list.Add(str);
            pos_list.Add(pos);
            now++;
        }

        public void Undo(ref string str, ref int pos)
        {
            Monitor.Enter(syncObject);

            if (count > 0)
            {
                count = 0;
                add(bk_text, bk_pos);
            }

            // At the oldest entry now stays 0, so Undo returns that entry again.
            if (now > 0) now--;

            str = st_list[now];
            pos = pos_list[now];

            Monitor.Exit(syncObject);
        }

        public void Redo(ref string str, ref int pos)
        {
            Monitor.Enter(syncObject);

            if (count > 0)
            {
                count = 0;
                add(bk_text, bk_pos);
            }

            // At the newest entry now stays put, so Redo returns the current entry.
            if (now < st_list.Count - 1) now++;

            str = st_list[now];
            pos = pos_list[now];

            Monitor.Exit(syncObject);
        }

        public void TextChanged(string text, int pos)
        {
            Monitor.Enter(syncObject);
            bk_text = text;
            bk_pos = pos;
            count = 4;
            Monitor.Exit(syncObject);
        }

        /// <summary>
        /// Only clears the loop flag; the worker exits within one 250 ms sleep.
        /// </summary>
        public void del()
        {
            flg = false;
        }
    }
}
