namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// Bundles the data for one event: its kind, a 2D point, a 3D point and the mouse button.
    /// </summary>
    public class Hy3DEventArg
    {
        public Hy3DEvent action;
        public System.Drawing.Point point = new System.Drawing.Point();
		public RHVector3 point3d = new RHVector3();
        /// <summary>
        /// The constructor never sets arg or arg1, so each keeps its own non-null object until a
        /// caller assigns one.
        /// </summary>
        public object arg = new object();
        public object arg1 = new object();
        public System.Windows.Forms.MouseButtons button;

        /// <summary>
        /// Replaces the initializer values of point and point3d with the passed ones.
        /// </summary>
        public Hy3DEventArg(Hy3DEvent _action, System.Drawing.Point _point, RHVector3 _point3d, System.Windows.Forms.MouseButtons _button)
        {
            action = _action;
            point = _point;
            point3d = _point3d;
            button = _button;
        }
    }
}
