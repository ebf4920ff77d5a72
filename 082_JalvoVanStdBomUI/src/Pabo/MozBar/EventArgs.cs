/*
 * Event argument types for the bar's events: an item color change, an item border style change,
 * and a scroll. Each one stores its values once, in the constructor, and exposes them through
 * read-only properties. The scroll arguments do not derive from EventArgs.
 */
using System;
using System.Windows.Forms;

namespace Pabo.MozBar
{
    public class ItemColorChangedEventArgs : EventArgs
    {
        MozItemColor m_color;
        
        /// <summary>
        /// Without an argument, the color defaults to Background.
        /// </summary>
        public ItemColorChangedEventArgs()
        {
            m_color = MozItemColor.Background;
        }

        public ItemColorChangedEventArgs(MozItemColor color)
        {
            m_color = color;
        }

        public MozItemColor Color
        {
            get
            {
                return m_color;
            }
        }
    }

    public class ItemBorderStyleChangedEventArgs : EventArgs
    {
        MozItemState m_state;
        
        /// <summary>
        /// Without an argument, the state defaults to Normal.
        /// </summary>
        public ItemBorderStyleChangedEventArgs()
        {
            m_state = MozItemState.Normal;
        }

        public ItemBorderStyleChangedEventArgs(MozItemState state)
        {
            m_state = state;
        }

        public MozItemState State
        {
            get
            {
                return m_state;
            }
        }
    }

    public class MozScrollEventArgs
    {
        /// <summary>
        /// Holds the scroll event kind, the new position and the scroll information exactly as they
        /// were passed in.
        /// </summary>
        public MozScrollEventArgs( ScrollEventType type, int newValue, SCROLLINFO info )
        {
            m_type = type;
            m_newValue = newValue;
            m_info = info;
        }
        
        public SCROLLINFO ScrollInfo
        {
            get
            {
                return m_info;
            }
        }

        public ScrollEventType Type
        {
            get
            {
                return m_type;
            }
        }

        public int NewValue
        {
            get
            {
                return m_newValue;
            }
        }
        ScrollEventType m_type;
        int m_newValue;
        SCROLLINFO m_info;
    }
}
