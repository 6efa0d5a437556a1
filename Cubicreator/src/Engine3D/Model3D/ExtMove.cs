/*
 * Holds one step of an automatic outline move: a target point, an E value and a speed, all set in
 * the constructor and read back through get-only properties.
 */
using System.Windows.Forms;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics;
using Cubicreator.Engine3D.Model3D;
using System.Drawing.Imaging;
namespace Cubicreator.Engine3D.Model3D
{
		//自动外形移动过程类
        public class ExtMove
        {
            public RHVector3 mPoint;
            public float mE;
            public float mSpeed;
            public ExtMove(RHVector3 point,float e,float speed)
            {
                // Stores a new RHVector3 built from the argument rather than keeping the caller's
                // reference.
                mPoint = new RHVector3(point);
                mE =e;
                mSpeed = speed;
            }
            public RHVector3 Point { get { return mPoint; } }
            public float E { get { return mE; } }
            public float Speed { get { return mSpeed; } }
       }
}
