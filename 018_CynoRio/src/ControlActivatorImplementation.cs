/*
 * A control add-in for the Dynamics client that moves keyboard focus to a chosen control on the
 * hosting form, steered by the string written into Value. Value holds parts such as "ID12;PG5;",
 * each a two-letter code, a value and a semicolon. Setting a new Value starts a one-shot timer.
 * Its tick builds a ControlsFinder rooted at the add-in panel's parent, resolves the requested ids
 * to controls, focuses the last match and may send keystrokes. An ST request is handed to the
 * panel's Paint handler instead. ControlsFinder finds a control by comparing its Name, parsed as a
 * GUID, with a GUID built from the form's own Name GUID plus the requested id and page, and caches
 * each hit.
 */
using Microsoft.Dynamics.Framework.UI.Extensibility;
using Microsoft.Dynamics.Framework.UI.Extensibility.WinForms;
using Microsoft.Dynamics.Framework.UI.WinForms.Controls;
using System;
using System.Collections;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

namespace CynoRio
{
    [ControlAddInExport("CynoRio.ControlActivator")]
    public class ControlActivator : StringControlAddInBase
    {

        /// <summary>
        /// Created on the first tick that has a request and reused afterwards, so its cache lasts
        /// for the add-in's lifetime.
        /// </summary>
        ControlsFinder controlsFinder;
        Control controlToFocus = null;
        Panel myPanel = null;
        /// <summary>
        /// Id set by an ST part and used once by the next Paint, which resets it to 0.
        /// </summary>
        int startControl = 0;
        string startType = "ID";
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Last accepted request, always ending in ';'. The setter compares a new Value with it so
        /// that a repeated identical value does nothing.
        /// </summary>
        string focusString = String.Empty;
        string newFocusString = String.Empty;
        bool WithOffset;
        int pageId = 0;

        public ControlActivator()
        {
            pageId = 0;

            startType = "ID";
            focusString = String.Empty;
            newFocusString = String.Empty;

            // A Windows Forms timer raises Tick on the UI thread, so the tick can touch controls
            // directly. 50 ms is the default delay, restored when TM is absent or zero.
            timer.Interval = 50;
            timer.Tick += new EventHandler(timer_Tick);
        }



        protected override System.Windows.Forms.Control CreateControl()
        {
            // A 1x1 transparent panel takes no visible space. It exists for its Parent, which
            // becomes the search root, and for its Paint event, which carries out ST requests.
            myPanel = new Panel();
            myPanel.Width = 1;
            myPanel.Height = 1;
            myPanel.Paint += new PaintEventHandler(myPanel_Paint);
            myPanel.BackColor = Color.Transparent;
            return myPanel;
        }

        /// <summary>
        /// Returns 0 when the code is absent, its value is empty or it does not parse, so every
        /// caller treats 0 as "not requested".
        /// </summary>
        int GetValueInt(string partName, string where)
        {
            int nValue;

            string valuePart = GetValuePart(partName, where);
            if (valuePart.Length > 0)
            {
                if (int.TryParse(valuePart, out nValue))
                    return nValue;
            }
            return 0;
        }

        /// <summary>
        /// Finds the first occurrence of partName anywhere in the string and returns the text
        /// between it and the next ';'. The +2 assumes a two-character code. For "ID12;PG5;" and
        /// "PG": pos=5, posEnd=8, Substring(7, 1) gives "5". With no ';' after the code it returns
        /// "".
        /// </summary>
        string GetValuePart(string partName, string where)
        {
            int pos = where.IndexOf(partName);

            if (pos == -1)
                return "";

            int posEnd = where.IndexOf(";", pos);
            if (posEnd <= pos)
                return "";
            return where.Substring(pos + 2, posEnd - pos - 2);
        }



        void myPanel_Paint(object sender, PaintEventArgs e)
        {
            // Runs on repaint after a tick has stored an ST id. The search uses the pageId field
            // from the latest tick and the "ID" cache code, so it can reuse an entry cached by an
            // ID request.
            if (startControl > 0)
            {
                Control control = controlsFinder.Search(startControl, typeof(EllipsisTextBox), WithOffset, false, startType, pageId);
                if (control != null)
                    control.Focus();
                startControl = 0;
            }

        }

        void timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each Value change produce exactly one tick.
            timer.Stop();
            controlToFocus = null;
            // Without a parent there is no form tree to search, so nothing is searched and no
            // focus changes.
            if ((focusString.Length > 0) && (myPanel != null) && (myPanel.Parent != null))
            {
                if (controlsFinder == null)
                    controlsFinder = new ControlsFinder(myPanel.Parent as Control);

                int nNewPageId = 0; // PG

                nNewPageId = GetValueInt("PG", focusString);
                // The ST search on the next repaint reads the page from the field.
                pageId = nNewPageId;

                // ID, CB, BT and BG are tried in this order, and each match replaces
                // controlToFocus. If "ID3;BT7;" finds both controls, the button gets focus.
                int nNewId = GetValueInt("ID", focusString);
                if (nNewId > 0)
                {
                    Control control = controlsFinder.Search(nNewId, typeof(EllipsisTextBox), WithOffset, false, "ID", nNewPageId);
                    if (control != null)
                        controlToFocus = control;
                }
                nNewId = GetValueInt("CB", focusString);
                if (nNewId > 0)
                {
                    Control control2 = controlsFinder.Search(nNewId, typeof(TransparentCheckBox), WithOffset, false, "CB", nNewPageId);
                    if (control2 != null)
                        controlToFocus = control2;
                }
                nNewId = GetValueInt("BT", focusString);
                if (nNewId > 0)
                {
                    // The action button type is matched by its full type name string, with '+'
                    // marking a nested class, so SearchByName is used instead of a Type.
                    Control control3 = controlsFinder.SearchByName(nNewId, "Microsoft.Dynamics.Framework.UI.WinForms.ActionControlAdapter+ActionButton", WithOffset, false, "BT", nNewPageId);
                    if (control3 != null)
                        controlToFocus = control3;
                }
                nNewId = GetValueInt("BG", focusString);
                if (nNewId > 0)
                {
                    Control control = controlsFinder.Search(nNewId, typeof(BusinessGrid), WithOffset, false, "BG", nNewPageId);
                    if (control != null)
                        controlToFocus = control;
                }
                nNewId = GetValueInt("ST", focusString);
                if (nNewId > 0)
                {
                    // ST only records the id. Focus happens when the panel next paints, which this
                    // code does not force.
                    startControl = nNewId;
                    startType = "ID";
                }
                // The text runs up to the next ';', so a KB value cannot contain a semicolon. It
                // is passed to SendKeys unchanged, so SendKeys syntax applies.
                string strToSend = GetValuePart("KB", focusString);

                if (strToSend.Length > 0)
                {
                    System.Windows.Forms.SendKeys.Send(strToSend);
                }


            }
            // Focus is set once, after every code has been looked at, and the reference is dropped
            // so a later tick starts clean.
            if (controlToFocus != null)
            {
                controlToFocus.Focus();
                controlToFocus = null;
            }
        }

        /// <summary>
        /// Any positive OF value turns on the offset used by ControlsFinder when it packs and
        /// unpacks the high 16 bits of an id.
        /// </summary>
        void GetWithOffset(string waar)
        {
            if (GetValueInt("OF", waar) > 0)
                WithOffset = true;
            else
                WithOffset = false;
        }

        public override string Value
        {
            get
            {
                return base.Value;
            }
            set
            {

                newFocusString = value;
                // Appending ';' lets GetValuePart find the end of the last part.
                if (!newFocusString.EndsWith(";"))
                    newFocusString += ";";
                if (!newFocusString.Equals(focusString))
                {
                    focusString = newFocusString;
                    GetWithOffset(focusString);
                    // A TM value gives the delay in milliseconds before the tick. A negative TM
                    // makes the Timer.Interval setter throw, so the timer is not restarted.
                    int interval = GetValueInt("TM", focusString);
                    if (interval == 0)
                        timer.Interval = 50;
                    else
                        timer.Interval = interval;
                    // Start restarts the countdown when it is called while the timer is still
                    // running, so quick successive values give only one tick, for the latest
                    // request.
                    timer.Start();
                }


            }
        }
    }

    class ControlsFinder
    {
        Control baseControl;
        /// <summary>
        /// Template GUID. Its bytes outside the fields overwritten by the match methods must equal
        /// those of a control's Name for that control to match.
        /// </summary>
        Guid baseGuid;
        /// <summary>
        /// Maps "page;id;code" to the found Control. Only hits are stored, so a miss is searched
        /// again on every request.
        /// </summary>
        Hashtable cache = new Hashtable();

        public ControlsFinder(Control baseControl)
        {
            this.baseControl = baseControl;
            this.baseGuid = TryGuid(baseControl.Name);
        }
        /// <summary>
        /// For example, page 5, id 12 and code "ID" give "5;12;ID".
        /// </summary>
        string keyConstructor(int pageid, int id, string typeString)
        {
            return String.Format("{0};{1};{2}", pageid,id, typeString);
        }

        /// <summary>
        /// Bytes 0-3 of the GUID take the page id, low byte first. Bytes 6-7 take the low 16 bits
        /// of id, and bytes 4-5 take the high 16 bits. For id 0x00020003 with WithOffset, bytes 6-7
        /// become 03 00, the high part 2 becomes 3, and bytes 4-5 become 03 00.
        /// </summary>
        bool PageGuidMatch(int pageId, int id, string str, bool WithOffset)
        {
            Guid g = TryGuid(str);
            byte[] baseBytes = baseGuid.ToByteArray();

            baseBytes[0] = Convert.ToByte(pageId & 0x000000FF);
            baseBytes[1] = Convert.ToByte((pageId >> 8) & 0x000000FF);

            // The page id keeps only 32 bits, so shifting it by 16 moves its upper half into range
            // for bytes 2-3.
            pageId = pageId >> 16;
            baseBytes[2] = Convert.ToByte(pageId & 0x000000FF);
            baseBytes[3] = Convert.ToByte((pageId >> 8) & 0x000000FF);

            baseBytes[6] = Convert.ToByte(id & 0x000000FF);
            baseBytes[7] = Convert.ToByte((id >> 8) & 0x000000FF);
            id = id >> 16;

            if (WithOffset)
            {
                // With the offset, a nonzero high half is stored one higher. GetIdOfGuid subtracts
                // it again.
                if (id > 0)
                    id++;
            }

            baseBytes[4] = Convert.ToByte(id & 0x000000FF);
            baseBytes[5] = Convert.ToByte((id >> 8) & 0x000000FF);

            Guid expectedGuid = new Guid(baseBytes);

            if (expectedGuid.Equals(g))
                return true;
            else
                return false;
        }


        /// <summary>
        /// Same packing as PageGuidMatch, but bytes 0-3 keep the base GUID's value. This is used
        /// when no page id is requested.
        /// </summary>
        bool GuidMatch(int id, string str, bool WithOffset)
        {
            Guid g = TryGuid(str);
            byte[] baseBytes = baseGuid.ToByteArray();
            baseBytes[6] = Convert.ToByte(id & 0x000000FF);
            baseBytes[7] = Convert.ToByte((id >> 8) & 0x000000FF);
            id = id >> 16;

            if (WithOffset)
            {
                if (id > 0)
                    id++;
            }

            baseBytes[4] = Convert.ToByte(id & 0x000000FF);
            baseBytes[5] = Convert.ToByte((id >> 8) & 0x000000FF);

            Guid expectedGuid = new Guid(baseBytes);

            if (expectedGuid.Equals(g))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Compares only the decoded id, ignoring the page and every byte of the base GUID.
        /// </summary>
        bool IdMatch(int id, string str, bool WithOffset)
        {
            if (id == GetIdOfGuid(str, WithOffset))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reverses the packing. With the offset, Data2 0003 and Data3 0003 give a high part of
        /// 3-1=2, and (2&lt;&lt;16)+3 = 131075. A Name that is not a GUID decodes as Guid.Empty,
        /// which gives id 0.
        /// </summary>
        int GetIdOfGuid(string str, bool withOffset)
        {
            Guid g = TryGuid(str);
            byte[] baseBytes = g.ToByteArray();
            int id1 = baseBytes[6];
            int id2 = baseBytes[7];
            int id3 = baseBytes[4];
            int id = (baseBytes[5] << 8) + id3;

            if (withOffset)
            {
                if (id > 0)
                    id--;
            }

            id = id << 16;
            id = id + (id2 << 8) + id1;
            return id;
        }


        public Control Search(int id, Type t, bool WithOffset, bool OnIDOnly, string Code, int pageId = 0)
        {
            // Hits are returned from the cache without checking that the control is still on the
            // form.
            if (cache.Contains(keyConstructor(pageId,id, Code)))
                return cache[keyConstructor(pageId, id, Code)] as Control;
            // A breadth-first walk: zoek is the queue and doorlopen holds the controls already
            // processed. Children that were processed before are not queued again. The parent is
            // always queued, so the walk also climbs above baseControl to its ancestors.
            List<Control> doorlopen = new List<Control>();
            List<Control> zoek = new List<Control>();
            zoek.Add(baseControl);
            while (zoek.Count > 0)
            {
                Control c = zoek[0];
                zoek.RemoveAt(0);
                doorlopen.Add(c);

                string cString = c.GetType().ToString();
                if (cString != "System.Windows.Forms.Panel" &&
                    cString != "Microsoft.Dynamics.Framework.UI.WinForms.ContentPlaceholder" &&
                    cString != "Microsoft.Dynamics.Framework.UI.WinForms.LayoutPlaceholder" &&
                    cString != "Microsoft.Dynamics.Framework.UI.WinForms.Controls.HeaderToolStrip" &&
                    cString != "Microsoft.Dynamics.Framework.UI.WinForms.Controls.BusinessToolStrip" &&
                    cString != "Microsoft.Dynamics.Framework.UI.WinForms.InfoPanePlaceholder")
                {
                    int id2 = GetIdOfGuid(c.Name, WithOffset);
                }
                if (OnIDOnly)
                {
                    // The type match is exact: a control whose type derives from t does not match.
                    if ((c.GetType() == t) && IdMatch(id, c.Name, WithOffset))
                    {
                        // An ID-only hit is cached under page 0, whatever pageId was passed.
                        cache.Add(keyConstructor(0,id, Code), c);
                        return c;
                    }
                }
                else
                {
                    // A pageId of 0 means "no page", so the check uses the base GUID's first four
                    // bytes instead of a page id.
                    if (pageId == 0)
                    {
                        if ((c.GetType() == t) && GuidMatch(id, c.Name, WithOffset))
                        {
                            cache.Add(keyConstructor(pageId, id,Code), c);
                            return c;
                        }
                    }
                    else
                    {
                        if ((c.GetType() == t) && PageGuidMatch(pageId, id, c.Name, WithOffset))
                        {
                            cache.Add(keyConstructor(pageId, id, Code), c);
                            return c;
                        }

                    }
                }
                for (int i = 0; i < c.Controls.Count; i++)
                {
                    if (doorlopen.IndexOf(c.Controls[i]) == -1)
                        zoek.Add(c.Controls[i]);
                }
                if (c.Parent != null)
                    zoek.Add(c.Parent);
            }
            return null;
        }

        /// <summary>
        /// Same walk and caching as Search. The type is checked by comparing the control's full
        /// type name string, so t can name a type this code does not reference.
        /// </summary>
        public Control SearchByName(int id, string t, bool WithOffset, bool OnIDOnly, string Code, int pageId =0)
        {
            if (cache.Contains(keyConstructor(pageId, id, Code)))
                return cache[keyConstructor(pageId, id, Code)] as Control;
            List<Control> doorlopen = new List<Control>();
            List<Control> zoek = new List<Control>();
            zoek.Add(baseControl);
            while (zoek.Count > 0)
            {
                Control c = zoek[0];
                zoek.RemoveAt(0);
                doorlopen.Add(c);

                string cString = c.GetType().ToString();
                if (cString !="System.Windows.Forms.Panel" &&
                    cString != "Microsoft.Dynamics.Framework.UI.WinForms.ContentPlaceholder" &&
                    cString != "Microsoft.Dynamics.Framework.UI.WinForms.LayoutPlaceholder" &&
                    cString != "Microsoft.Dynamics.Framework.UI.WinForms.Controls.HeaderToolStrip" &&
                    cString != "Microsoft.Dynamics.Framework.UI.WinForms.Controls.BusinessToolStrip" &&
                    cString != "Microsoft.Dynamics.Framework.UI.WinForms.InfoPanePlaceholder" )
                {
                    int id2 = GetIdOfGuid(c.Name, WithOffset);
                }
                if (OnIDOnly)
                {
                    if ((cString == t) && IdMatch(id, c.Name, WithOffset))
                    {
                        cache.Add(keyConstructor(0,id, Code), c);
                        return c;
                    }
                }
                else
                {
                    if (pageId == 0)
                    {
                        if ((cString == t) && GuidMatch(id, c.Name, WithOffset))
                        {
                            cache.Add(keyConstructor(pageId, id, Code), c);
                            return c;
                        }
                    }
                    else
                    {
                        if ((cString == t) && PageGuidMatch(pageId, id, c.Name, WithOffset))
                        {
                            cache.Add(keyConstructor(pageId, id, Code), c);
                            return c;
                        }

                    }
                }
                for (int i = 0; i < c.Controls.Count; i++)
                {
                    if (doorlopen.IndexOf(c.Controls[i]) == -1)
                        zoek.Add(c.Controls[i]);
                }
                if (c.Parent != null)
                    zoek.Add(c.Parent);
            }
            return null;
        }

        /// <summary>
        /// Any null or unparsable Name gives Guid.Empty, so the match methods never receive an
        /// exception from a control that has no GUID name.
        /// </summary>
        Guid TryGuid(string str)
        {
            try
            {
                return new Guid(str);
            }
            catch (ArgumentNullException)
            {
                return Guid.Empty;
            }
            catch (ArgumentException)
            {
                return Guid.Empty;
            }
            catch (FormatException)
            {
                return Guid.Empty;
            }
            catch (OverflowException)
            {
                return Guid.Empty;
            }
        }


    }

}
