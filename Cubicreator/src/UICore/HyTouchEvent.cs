/*
 * Carries one touch: its HyTouchState and the x, y point. Both are fixed by the constructor and
 * exposed only through getters.
 */
using System;
using System.Drawing;

namespace Cubicreator.UICore
{
    public class HyTouchEvent
    {
        private HyTouchState m_State;
        public HyTouchState Type
        {
            get { return m_State; }
        }

        public Point Point
        {
            get { return m_Point; }
        }
        private Point m_Point = new Point();

        public HyTouchEvent(HyTouchState eState, int x, int y)
        {
            m_State = eState;
            m_Point.X = x;
            m_Point.Y = y;
        }
    }
}
