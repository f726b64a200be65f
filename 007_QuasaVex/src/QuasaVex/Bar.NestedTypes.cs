/*
 * Nested helper types for the Bar control. BarLayoutInfo keeps a bar's docked and floating bounds
 * plus eight boolean flags, each behind a Get/Set pair whose setter raises a matching change event
 * only when the value really changes. BarInsets holds four edge offsets. BarAccessibleObject
 * reports the Bar to accessibility clients by forwarding name, description, role, parent, screen
 * bounds, child items and state to the owning Bar, and returns neutral defaults once that Bar is
 * null or disposed.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using System.Security.Permissions;
using QuasaVex.Design;

namespace QuasaVex
{
	/// <summary>
	/// Represents the Bar common control.
	/// </summary>
	public partial class Bar : System.Windows.Forms.Control, IOwnerMenuSupport, HostSupport.IBarLayoutSupport, 
		IOwner, IDockInfo, IBarImageSize, ISupportInitialize,
		IAccessibilitySupport, IOwnerLocalize, IRenderingSupport,
        IBarDesignerServices, ICustomSerialization
	{
        #region Internal Implementation

        private partial class BarLayoutInfo
        {
            /// <summary>
            /// Each event stores subscribers in its own backing delegate, and the Set method for
            /// that flag invokes it. The numbering does not follow declaration order: One is
            /// IsOpen, Two IsWrapped, Three IsSelected, Four IsCollapsed, Five IsExpanded, Six
            /// IsDefault, Seven IsPinned and Eight IsLocked, so keep these pairs matched when
            /// adding or moving a flag.
            /// </summary>
            public event EventHandler IsOpenChanged
            {
                add { cachedHandlerOne += value; }
                remove { cachedHandlerOne -= value; }
            }

            public event EventHandler IsWrappedChanged
            {
                add { cachedHandlerTwo += value; }
                remove { cachedHandlerTwo -= value; }
            }

            public event EventHandler IsSelectedChanged
            {
                add { cachedHandlerThree += value; }
                remove { cachedHandlerThree -= value; }
            }

            public event EventHandler IsCollapsedChanged
            {
                add { cachedHandlerFour += value; }
                remove { cachedHandlerFour -= value; }
            }

            public event EventHandler IsExpandedChanged
            {
                add { cachedHandlerFive += value; }
                remove { cachedHandlerFive -= value; }
            }

            public event EventHandler IsDefaultChanged
            {
                add { cachedHandlerSix += value; }
                remove { cachedHandlerSix -= value; }
            }

            public event EventHandler IsPinnedChanged
            {
                add { cachedHandlerSeven += value; }
                remove { cachedHandlerSeven -= value; }
            }

            public event EventHandler IsLockedChanged
            {
                add { cachedHandlerEight += value; }
                remove { cachedHandlerEight -= value; }
            }

            public BarLayoutInfo(Rectangle dockedBounds, Rectangle floatBounds, 
                bool open, bool wrapped, bool collapsed, bool expanded)
            {
                // The grab area is a square whose side is CaptionButtonWidth.
                GrabSize = new Size(CaptionButtonWidth, CaptionButtonWidth);
                // Every flag is first set to false, so the Set calls below compare against a known
                // value and assign only the arguments that are true.
                isOpen = false;
                isWrapped = false;
                isCollapsed = false;
                isExpanded = false;
                isSelected = false;
                isDefault = false;
                isPinned = false;
                isLocked = false;
                DockedBounds = dockedBounds;
                FloatBounds = floatBounds;
                // Routing the initial values through the setters keeps the change-detection path
                // the same as later updates. A flag passed as false is already false and raises
                // nothing.
                this.SetIsOpen(open);
                this.SetIsWrapped(wrapped);
                this.SetIsCollapsed(collapsed);
                this.SetIsExpanded(expanded);
                // These two calls match the reset value and so do nothing. IsPinned and IsLocked
                // are not constructor arguments and start as false.
                this.SetIsSelected(false);
                this.SetIsDefault(false);
                // Empty hover bounds mean no hover area is recorded yet.
                HoverBounds = Rectangle.Empty;
            }

            public bool GetIsOpen()
            {
                return isOpen;
            }
            
            public void SetIsOpen(bool b)
            {
                // All eight setters follow this pattern. The value is compared first, so repeated
                // assignments raise no event; for example, SetIsOpen(true) on an already open
                // layout does nothing.
                if (isOpen != b)
                {
                    // The field is assigned before the event fires, so a handler that calls
                    // GetIsOpen sees the new value.
                    isOpen = b;
                    if (cachedHandlerOne != null)
                        cachedHandlerOne(this, new EventArgs());
                }
            }

            public bool GetIsPinned()
            {
                return isPinned;
            }

            public void SetIsPinned(bool b)
            {
                // The setter returns without raising IsPinnedChanged when the value is unchanged.
                if (isPinned != b)
                {
                    isPinned = b;
                    if (cachedHandlerSeven != null)
                        cachedHandlerSeven(this, new EventArgs());
                }
            }
            
            public bool GetIsWrapped()
            {
                return isWrapped;
            }

            public void SetIsWrapped(bool b)
            {
                // The wrapped flag and its event follow the same guard-then-notify order as the
                // open flag.
                if (isWrapped != b)
                {
                    isWrapped = b;
                    if (cachedHandlerTwo != null)
                        cachedHandlerTwo(this, new EventArgs());
                }
            }

            public bool GetIsCollapsed()
            {
                return isCollapsed;
            }

            public void SetIsCollapsed(bool b)
            {
                // The collapsed flag raises IsCollapsedChanged only on a real transition.
                if (isCollapsed != b)
                {
                    isCollapsed = b;
                    if (cachedHandlerFour != null)
                        cachedHandlerFour(this, new EventArgs());
                }
            }
            
            public bool GetIsLocked()
            {
                return isLocked;
            }

            public void SetIsLocked(bool b)
            {
                // The locked flag raises IsLockedChanged only on a real transition.
                if (isLocked != b)
                {
                    isLocked = b;
                    if (cachedHandlerEight != null)
                        cachedHandlerEight(this, new EventArgs());
                }
            }

            public bool GetIsExpanded()
            {
                return isExpanded;
            }

            public void SetIsExpanded(bool b)
            {
                // The expanded flag raises IsExpandedChanged only on a real transition.
                if (isExpanded != b)
                {
                    isExpanded = b;
                    if (cachedHandlerFive != null)
                        cachedHandlerFive(this, new EventArgs());
                }
            }
            
            public bool GetIsSelected()
            {
                return isSelected;
            }
            
            public void SetIsSelected(bool b)
            {
                // The selected flag uses handler Three, even though it is declared after Collapsed
                // and Expanded.
                if (isSelected != b)
                {
                    isSelected = b;
                    if (cachedHandlerThree != null)
                        cachedHandlerThree(this, new EventArgs());
                }
            }

            public bool GetIsDefault()
            {
                return isDefault;
            }

            public void SetIsDefault(bool b)
            {
                // The default flag uses handler Six and raises IsDefaultChanged only on a real
                // transition.
                if (isDefault != b)
                {
                    isDefault = b;
                    if(cachedHandlerSix!=null)
                        cachedHandlerSix(this,new EventArgs());
                }
            }
        }

        /// <summary>
        /// These are per-edge offsets in pixels, and the default value of the struct has all four
        /// at zero.
        /// </summary>
        private struct BarInsets
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            /// <summary>
            /// The result is true only when all four edges are zero. A single non-zero edge, such
            /// as Left = 2, makes it false.
            /// </summary>
            public bool IsZero()
            {
                return Left == 0 && Top == 0 && Right == 0 && Bottom == 0;
            }
        }
        #endregion

        #region IAccessibilitySupport Members

        /// <summary>
        /// Defines Accessibility Object for the Bar.
        /// </summary>
        public class BarAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
        {
            /// <summary>
            /// This is the owning Bar, which every member below reads on each call instead of
            /// caching values.
            /// </summary>
            private Bar m_Bar = null;
            /// <summary>
            /// Initializes new instance of the BarAccessibleObject class.
            /// </summary>
            /// <param name="owner">Reference to owner Bar instance.</param>
            public BarAccessibleObject(Bar owner)
                : base(owner)
            {
                m_Bar = owner;
            }
            
            /// <summary>
            /// Notifies Accessibility clients about specific event on the Bar.
            /// </summary>
            /// <param name="item">Item subject of the Event.</param>
            /// <param name="notifyEvent">Event to notify.</param>
            internal void NotifyItemEvent(BaseItem item, AccessibleEvents notifyEvent)
            {
                // The item's position in Items is used as the accessible child ID, matching the
                // order that GetChild and GetChildCount expose. Items that do not belong to this
                // Bar are ignored.
                int index = m_Bar.Items.IndexOf(item);
                if (index < 0)
                    return;
                if (m_Bar == null || m_Bar.IsDisposed)
                    return;
                // Clients are notified through the Bar control itself, with the item index
                // identifying which child changed.
                m_Bar.AccessibilityNotifyClients(notifyEvent, index);
            }

            /// <summary>
            /// Gets the Accessible Object name.
            /// </summary>
            public override string Name
            {
                get 
                {
                    // A disposed or missing Bar reports an empty name rather than reading from the
                    // dead control.
                    if(m_Bar!=null && m_Bar.IsDisposed==false)
                        return m_Bar.AccessibleName;
                    return ""; 
                }
                set
                {
                    // When the Bar is disposed, the assignment is dropped silently.
                    if (m_Bar != null && m_Bar.IsDisposed == false)
                        m_Bar.AccessibleName = value;
                }
            }

            /// <summary>
            /// Gets the Accessible Object description.
            /// </summary>
            public override string Description
            {
                get
                {
                    // The description mirrors the Bar's AccessibleDescription and is empty after
                    // disposal.
                    if(m_Bar!=null && m_Bar.IsDisposed==false)
                        return m_Bar.AccessibleDescription;
                    return ""; 
                }
            }
            
            /// <summary>
            /// Gets role of the Accessible Object.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    // The role comes straight from the Bar's AccessibleRole property.
                    if (m_Bar != null && m_Bar.IsDisposed == false)
                        return m_Bar.AccessibleRole;
                    return AccessibleRole.None;
                }
            }
    
            /// <summary>
            /// Gets parent of the Accessible Object.
            /// </summary>
            public override System.Windows.Forms.AccessibleObject Parent
            {
                get
                {
                    // The parent is the accessibility object of the Bar's parent control. A Bar
                    // with no parent reports null.
                    if (m_Bar != null && m_Bar.IsDisposed == false && m_Bar.Parent != null)
                        return m_Bar.Parent.AccessibilityObject;
                    return null;
                }
            }

            /// <summary>
            /// Gets the screen bounds of the Accessible Object.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    // Bar.Bounds is in the parent's client coordinates, so the parent converts it
                    // to screen coordinates. Without a parent there is no reference frame, and
                    // Empty is returned.
                    if (m_Bar != null && m_Bar.IsDisposed == false && m_Bar.Parent != null)
                        return m_Bar.Parent.RectangleToScreen(m_Bar.Bounds);
                    return Rectangle.Empty;
                }
            }

            /// <summary>
            /// Gets Accessible Object child object count.
            /// </summary>
            /// <returns></returns>
            public override int GetChildCount()
            {
                // The child count equals the number of items, so child index N corresponds to
                // Items[N].
                if (m_Bar != null && m_Bar.IsDisposed == false && m_Bar.Items!=null)
                    return m_Bar.Items.Count;
                return 0;
            }

            /// <summary>
            /// Gets Nth child Accessible Object.
            /// </summary>
            /// <param name="iIndex">Zero based index of the Child Accessible object to return.</param>
            /// <returns>AccessibleObject.</returns>
            public override System.Windows.Forms.AccessibleObject GetChild(int iIndex)
            {
                if (m_Bar != null && m_Bar.IsDisposed == false && m_Bar.Items != null)
                    return m_Bar.Items[iIndex].AccessibleObject;
                return null;
            }

            /// <summary>
            /// Gets the state of the Accessible Object. Only Moveable and Floating
            /// states are supported that refer to DockSide.None setting.
            /// </summary>
            public override AccessibleStates State
            {
                get 
                {
                    if (m_Bar == null || m_Bar.IsDisposed == true)
                        return AccessibleStates.None;

                    // A bar counts as movable only when it has a real grab handle. The None and
                    // ResizeHandle styles both leave the state empty.
                    if (m_Bar.GrabHandleStyle != eGrabHandleStyle.None && m_Bar.GrabHandleStyle != eGrabHandleStyle.ResizeHandle)
                    {
                        AccessibleStates state = AccessibleStates.Moveable;
                        // DockSide.None means the bar is not docked, so Floating is added. For
                        // example, an undocked bar with a grab handle reports Moveable | Floating.
                        // A docked one reports only Moveable, and a floating bar without a grab
                        // handle reports None.
                        if (m_Bar.DockSide == eDockSide.None)
                            state |= AccessibleStates.Floating;
                        return state;
                    }

                    return AccessibleStates.None;
                }
            }
        }
        #endregion
    }

}
