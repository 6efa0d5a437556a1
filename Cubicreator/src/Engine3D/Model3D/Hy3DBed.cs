/*
 * Builds and maintains the print bed scene node: a line grid with axis labels over the print area,
 * a translucent box around the platform, a home flag, a hidden crosshair at the camera view
 * centre, and per-layer icons beside the platform. The constructor calls UpdateBedFrame, which
 * lays out the grid from the control's PlatformOrg and the print-area sizes in
 * HyPrintSettingManager, then creates each fixed child once and resizes the box on every call.
 * Children are found again by string id through GetChild. Changing GridUnitType only marks the
 * grid dirty; Draw rebuilds it on the next frame and also moves the crosshair to the camera's view
 * centre before drawing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using Cubicreator.UICore;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;

namespace Cubicreator.Engine3D.Model3D
{
    public class Hy3DBed : Hy3DModel
    {
        /// <summary>
        /// Ids under which the fixed children are added and later found again with GetChild.
        /// </summary>
        const string ID_GRIDTEXTGROUP = "grid_text_group";
        const string ID_GRIDTEXT = "grid_text";
        const string ID_GRID = "grid";
        const string ID_FLOOR = "floor";
        const string ID_CAMERA_TARGET = "camera_target";
        const string ID_HOME_MARK = "home_mark";
        public const string ID_FRAME_BOX = "frame_box";
        const string ID_SIGN_POST = "sign_post";
        /// <summary>
        /// Grid spacing in print-area units: one line every 10 for centimetres, while inches use
        /// half of 25.4, so lines are 12.7 apart.
        /// </summary>
        const float UNIT_CM = 10.0f;
        const float UNIT_INCH = 25.4f;
        
        /// <summary>
        /// Axis caption placed past the end of the X labels; labels are the distance divided by 10
        /// in centimetre mode, which this caption states.
        /// </summary>
        const string STR_CENTIMETER = "(x10 mm)";
        const string STR_INCH = "(Inch)";

        /// <summary>
        /// Current label unit; changed only through GridUnitType so that a change raises the dirty
        /// flag.
        /// </summary>
        UNIT_TYPE mGridUnit = UNIT_TYPE.CENTIMETER;

        /// <summary>
        /// Set when the unit changes; Draw rebuilds the grid and clears it, so several changes
        /// between frames cost one rebuild.
        /// </summary>
        bool mDirtyGrid = false;

        public Hy3DText mText;

        /// <summary>
        /// Context must be a Hy3DControl, since UpdateBedFrame casts it to read PlatformOrg,
        /// PlatformDimension and PrintOffset.
        /// </summary>
        public Hy3DBed(object context, string name) : base( context, name )
        {
            UpdateBedFrame();
        }

        /// <summary>
        /// Setting the same unit again leaves the grid untouched; a new unit marks it dirty for the
        /// next Draw rather than rebuilding at once.
        /// </summary>
        public UNIT_TYPE GridUnitType
        {
            get
            {
                return mGridUnit;
            }
            set
            {
                if (mGridUnit != value)
                {
                    mGridUnit = value;
                    DirtyGrid = true;
                }
            }
        }


        bool DirtyGrid
        {
            get
            {
                return mDirtyGrid;
            }
            set
            {
                mDirtyGrid = value;
            }
        }

        /// <summary>
        /// Makes a flat, world-sized, unpickable label (billboard and fixed size off) at 40% scale
        /// with linear texture filtering; the height labels change billboard, rotation and scale
        /// afterwards.
        /// </summary>
        private Hy3DText CreateGridText(float x, float y, float z, string value, ALIGN vAlign, ALIGN hAlign)
        {
            Hy3DText text = new Hy3DText(Context, ID_GRIDTEXT);

            text.Text = value;

            text.UseBillboard = false;
            text.UseFixedSize = false;
            text.Pickable = false;
            text.Texture.SetMagMinFilter(SCALE_FILTER.Linear, SCALE_FILTER.Linear);

            text.Position.Set(x, y, z);
            text.MeshHorizontalAlign = hAlign;
            text.MeshVerticalAlign = vAlign;
            
            text.Scale.Set(0.4f, 0.4f, 0.4f);

            return text;
        }

        /// <summary>
        /// Shows or hides all axis labels together through the text group; the getter returns false
        /// and the setter does nothing when no group is found.
        /// </summary>
        public bool VisibleGridText
        {
            get
            {
                Hy3DModel gridTextGroup = (Hy3DModel)GetChild(ID_GRIDTEXTGROUP);

                return gridTextGroup == null ? false : gridTextGroup.Visible;
            }
            set
            {
                Hy3DModel gridTextGroup = (Hy3DModel)GetChild(ID_GRIDTEXTGROUP);

                if (gridTextGroup != null)
                {
                    gridTextGroup.Visible = value;
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch: one line per step across X and Y on the floor, labels on
        /// the X, Y and height axes, and a unit caption. The grid node is reused if present, but
        /// all of its children are removed first, so labels from a previous unit do not survive.
        /// </summary>
        private void UpdateGrid(RHVector3 org)
        {
            Hy3DColor gridColor = new Hy3DColor(HyMiretoConstant.Theme.GL_GRID_COLOR);
            HyPrintSettingManager settings = HyPrintSettingManager.GetInstance();
            List<RHVector3> vertices = new List<RHVector3>();

            Hy3DModel grid = (Hy3DModel)GetChild(ID_GRID);

            // Defaults to shown for a new grid; for an existing grid the visibility is read
            // through VisibleGridText before its children are removed, so the rebuilt group takes
            // it over.
            bool visibleText = true;

            if (grid == null)
            {
                grid = new Hy3DModel(Context, ID_GRID);
            }
            else
            {
                if (grid.GetChild(ID_GRIDTEXTGROUP) != null)
                {
                    visibleText = this.VisibleGridText;
                }
            }

            grid.Pickable = false;

            grid.RemoveAllChild();

            Hy3DModel gridTextGroup = new Hy3DModel(Context, ID_GRIDTEXTGROUP);

            gridTextGroup.Visible = visibleText;
            grid.AddChild(gridTextGroup);
            gridTextGroup.Pickable = false;

            float orgX = org.X;
            float orgY = org.Y;
            // End coordinates of the print area: X and Y are offset by the origin, Z is measured
            // from zero.
            float printAreaEndX = orgX + settings.PrintAreaWidth;
            float printAreaEndY = orgY + settings.PrintAreaDepth;
            float printAreaEndZ = settings.PrintAreaHeight;

            Hy3DMesh mesh = grid.Mesh;
            // Lines mode draws each consecutive vertex pair as one segment, which is why vertices
            // are always added two at a time below.
            mesh.DrawMode = BeginMode.Lines;
            mesh.UseAntialiasing = true;
            mesh.ReceiveLight = false;
            mesh.UseMaterial = false;
            mesh.SetColor(gridColor);

            UNIT_TYPE unitType = this.GridUnitType;
            
            bool evenLineVisible = true; // 짝수 그리드 라인의 표시 여부. (점선 표현)
            bool oddLineVisible = true;  // 홀수 그리드 라인의 표시 여부.
            float unit = UNIT_CM;
            
            float unitStringOffset = UNIT_CM;
            string unitString = STR_CENTIMETER;
            
            // Inch mode draws a line every half inch but labels only whole inches: odd steps are
            // skipped and distances are divided by 25.4. E.g. step 3 at 38.1 gets no label; step 4
            // at 50.8 is labelled 2.
            if (unitType == UNIT_TYPE.INCH)
            {
                unit = UNIT_INCH / 2;
                unitString = STR_INCH;
                unitStringOffset = unit * 2;
                oddLineVisible = false;
            }

            float durationX = 0.0f;
            float durationY = 0.0f;
            float durationZ = 0.0f;
            // Labels closer than half a grid step (5 for centimetres, 6.35 for inches) are treated
            // as overlapping; the newer one replaces the older.
            float labelOffset = unit / 2;

            vertices.Clear();
            // Steps by unit until the clamped position equals the width exactly; the clamp makes
            // that happen for a positive width, so the last line sits on the far edge. With width
            // 215 in centimetres, steps 0 to 21 reach 210, step 22 gives 220, which is clamped to
            // 215, and the loop stops. A width of 0 skips the loop.
            for (int i = 0; durationX != settings.PrintAreaWidth; i++)
            {
                durationX = i * unit;
                if (durationX >= settings.PrintAreaWidth)
                {
                    durationX = settings.PrintAreaWidth;
                }

                vertices.Add(new RHVector3(orgX + durationX, orgY, 0));
                vertices.Add( new RHVector3( orgX + durationX, printAreaEndY, 0));

                // The far edge is labelled even when it falls on a skipped odd step.
                if ((i % 2 == 0 && evenLineVisible == true) || (i % 2 == 1 && oddLineVisible == true) || durationX == settings.PrintAreaWidth)
                {
                    // Label text is the distance in display units rounded to two decimals, e.g.
                    // 215 / 10 gives 21.5.
                    float distance = (float)Math.Round((float)durationX / (float)unitStringOffset, 2);

                    // X labels sit at y = 0 under each line, top-aligned and centred.
                    Hy3DText gridText = this.CreateGridText(orgX + durationX, 0.0f, 0.0f, distance.ToString(), ALIGN.TOP, ALIGN.CENTER);

                    gridText.Mesh.UseNoHiding = false;

                    Hy3DText lastTxt = (Hy3DText)gridTextGroup.GetLastChild();
                    // Compares only with the most recently added label. E.g. with width 213, the
                    // label 21 at 210 is 3 away from 21.3 at 213, which is under 5, so 21 is
                    // removed and 21.3 kept.
                    if (lastTxt != null && gridText.Position.Sub(lastTxt.Position).Length < labelOffset)
                    {
                        gridTextGroup.RemoveChild(lastTxt);
                    }

                    gridTextGroup.AddChild(gridText);
                }
            }

            // The unit caption goes 5 past the last X line and 8 below y = 0, right-aligned;
            // durationX holds the final clamped width here.
            Hy3DText gridUnitText = CreateGridText(orgX + durationX + 5, -8, 0, unitString, ALIGN.TOP, ALIGN.RIGHT);
            gridUnitText.Mesh.UseNoHiding = false;
            gridTextGroup.AddChild(gridUnitText);

            // Same stepping as the X loop, over depth, with labels placed 5 left of the origin
            // column and vertically centred on each line.
            for (int j = 0; durationY != settings.PrintAreaDepth; j++)
            {
                durationY = j * unit;
                if (durationY > settings.PrintAreaDepth)
                {
                    durationY = settings.PrintAreaDepth;
                }

                vertices.Add(new RHVector3(orgX, orgY + durationY, 0));
                vertices.Add(new RHVector3( printAreaEndX, orgY + durationY, 0));

                if ((j % 2 == 0 && evenLineVisible == true) || (j % 2 == 1 && oddLineVisible == true) || durationY == settings.PrintAreaDepth)
                {
                    float distance = (float)Math.Round((float)durationY / (float)unitStringOffset, 2);

                    Hy3DText gridText = CreateGridText(orgX - 5, orgY + durationY, 0, distance.ToString(), ALIGN.CENTER, ALIGN.RIGHT);

                    gridText.Mesh.UseNoHiding = false;

                    Hy3DText lastTxt = (Hy3DText)gridTextGroup.GetLastChild();
                    if (lastTxt != null && gridText.Position.Sub(lastTxt.Position).Length < labelOffset)
                    {
                        gridTextGroup.RemoveChild(lastTxt);
                    }

                    gridTextGroup.AddChild(gridText);
                }
            }

            // Height gets labels only, no lines; they stand at the far X edge, 3 along Y, rotated
            // (90, 0, 0), billboarded and larger (0.65) than the floor labels.
            for (int i = 0; durationZ != settings.PrintAreaHeight; i++)
            {
                durationZ = i * unit;
                if (durationZ > settings.PrintAreaHeight)
                {
                    durationZ = settings.PrintAreaHeight;
                }

                if ((i % 2 == 0 && evenLineVisible == true) || (i % 2 == 1 && oddLineVisible == true) || durationZ == settings.PrintAreaHeight)
                {
                    float distance = (float)Math.Round((float)durationZ / (float)unitStringOffset, 2);

                    Hy3DText gridText = CreateGridText(printAreaEndX, 3, durationZ, distance.ToString(), ALIGN.CENTER, ALIGN.LEFT);

                    gridText.UseBillboard = true;
                    gridText.Rotation.Set(90, 0, 0);
                    gridText.Scale.Set(0.65f, 0.65f, 0.65f);

                    Hy3DText lastTxt = (Hy3DText)gridTextGroup.GetLastChild();
                    if (lastTxt != null && gridText.Position.Sub(lastTxt.Position).Length < labelOffset)
                    {
                        gridTextGroup.RemoveChild(lastTxt);
                    }

                    gridTextGroup.AddChild(gridText);
                }
            }

            // Vertices are handed to the mesh once, after both floor loops have filled the list.
            mesh.SetVertices(Hy3DUtil.ConvertToArray(vertices));

            this.AddChild(grid);
        }

        /// <summary>
        /// Moves the home mark flag to the inverted PrintOffset; does nothing while the flag is
        /// absent, which is why UpdateBedFrame creates the flag before calling this.
        /// </summary>
        private void UpdateOffset()
        {
            Hy3DControl control = (Hy3DControl)Context;

            RHVector3 invertedOffset = control.PrintOffset.Invert();

            Hy3DFlag flag = (Hy3DFlag)GetChild(ID_HOME_MARK);
            if (flag != null)
            {
                flag.Position.Set(invertedOffset);
            }
        }

        public void UpdateBedFrame()
        {
            // The bed node is lowered by 0.1 along Z, and this is set again on every call.
            RHVector3 org = new RHVector3(0, 0, -0.1f);
            Hy3DColor bedColor = new Hy3DColor(HyMiretoConstant.Theme.GL_BOUNDARY_COLOR);
            Hy3DColor markColor = new Hy3DColor(HyMiretoConstant.Theme.GL_3DMARK_COLOR);

            Hy3DControl control = (Hy3DControl)Context;
            RHVector3 platformDimension = control.PlatformDimension;
            RHVector3 platformOrg = control.PlatformOrg;

            this.Position.Set(org);
            // The grid is rebuilt on every call, while the flag, crosshair and box below are
            // created only once and then reused.
            this.UpdateGrid(platformOrg);

            Hy3DFlag flag = (Hy3DFlag)GetChild(ID_HOME_MARK);
            if (flag == null)
            {
                flag = new Hy3DFlag(Context, ID_HOME_MARK);

                flag.Pickable = false;

                AddChild(flag);
            }
            this.UpdateOffset();

            // Crosshair of three 4-unit axis segments around its origin; depth testing is off so
            // it is drawn over models, and it starts hidden until VisibleViewCenter turns it on.
            Hy3DModel cameraTarget = (Hy3DModel)GetChild(ID_CAMERA_TARGET);

            if (cameraTarget == null)
            {
                cameraTarget = new Hy3DModel(Context, ID_CAMERA_TARGET);
                AddChild(cameraTarget);
                cameraTarget.Visible = false;
                cameraTarget.Pickable = false;

                Hy3DMesh mesh = cameraTarget.Mesh;

                mesh.UseDepthTest = false;
                mesh.ReceiveLight = false;
                mesh.SetColor(markColor);
                mesh.DrawMode = BeginMode.Lines;

                float size = 4;
                float halfsize = size / 2.0f;

                List<RHVector3> vertices = new List<RHVector3>();

                vertices.Add(new RHVector3(-2, 0, 0));
                vertices.Add(new RHVector3(2, 0, 0));
                vertices.Add(new RHVector3(0, -2, 0));
                vertices.Add(new RHVector3(0, 2, 0));
                vertices.Add(new RHVector3(0, 0, -2));
                vertices.Add(new RHVector3(0, 0, 2));

                mesh.SetVertices(Hy3DUtil.ConvertToArray(vertices));
            }

            // Colours and render flags are set only when the box is first created; later calls
            // only resize and move it.
            Hy3DBox box = (Hy3DBox)GetChild(ID_FRAME_BOX);
            if (box == null)
            {
                box = new Hy3DBox(Context, ID_FRAME_BOX);

                AddChild(box);

                // The box uses fixed greys with alpha 0.7 and blending on, so it is translucent;
                // left/right and top/bottom faces get slightly lighter shades than the rest.
                bedColor.Set(0.15f, 0.15f, 0.16f, 0.7f);
                Hy3DColor colorLeftRight = new Hy3DColor(0.16f, 0.16f, 0.17f, 0.7f);
                Hy3DColor colorTopBottom = new Hy3DColor(0.17f, 0.17f, 0.18f, 0.7f);

                box.Mesh.UseBlending = true;
                box.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;
                box.Mesh.ClearAllFaceColor(bedColor);
                box.SetFaceColor(BoxFace.Left, colorLeftRight);
                box.SetFaceColor(BoxFace.Right, colorLeftRight);
                box.SetFaceColor(BoxFace.Top, colorTopBottom);
                box.SetFaceColor(BoxFace.Bottom, colorTopBottom);
                box.Mesh.Flip = true;
                box.Mesh.UsePolygonOffsetFill = true;
                box.Mesh.ReceiveLight = false;
                box.Pickable = false;
            }

            box.SetSize(platformDimension.X, platformDimension.Y, platformDimension.Z);
            // The box is centred on the platform at origin plus half the size, e.g. origin (0, 0,
            // 0) and size (200, 200, 180) give centre (100, 100, 90).
            box.Position.Set(platformOrg.X + platformDimension.X / 2, platformOrg.Y + platformDimension.Y / 2, platformOrg.Z + platformDimension.Z / 2);
        }

        /// <summary>
        /// Called from every Draw, so the crosshair follows the camera's view centre as it moves.
        /// </summary>
        private void UpdateCameraTarget()
        {
            Hy3DModel cameraTarget = (Hy3DModel)GetChild(ID_CAMERA_TARGET);

            if (cameraTarget != null)
            {
                Hy3DControl context = (Hy3DControl)Context;

                Hy3DCam cam = context.GetCamera();

                cameraTarget.Position.Set(cam.ViewCenter);
            }
        }

        /// <summary>
        /// Only toggles visibility; Draw keeps the crosshair's position current whether it is shown
        /// or not.
        /// </summary>
        public bool VisibleViewCenter
        {
            set
            {
                Hy3DModel cameraTarget = (Hy3DModel)GetChild(ID_CAMERA_TARGET);

                if (cameraTarget != null)
                {
                    cameraTarget.Visible = value;
                }
            }
        }

        /// <summary>
        /// Adds a billboard icon for one layer beside the platform and returns its id, or an empty
        /// string when that layer already has an icon of the same type. The id is the layer index
        /// followed by a type word, e.g. layer 12 with fan speed gives 12fanspeed; any type other
        /// than fan speed, bed temperature or extruder temperature uses the pause icon and word.
        /// </summary>
        public string AddLayerControlIcon( float fBaseThickness, int layerIndex, HyLayerControlType type )
        {
            string filePause = "layercontrol_stop_c.png";

            string fileFan = "layercontrol_fanspeed_c.png";

            string fileBed = "layercontrol_bedtemp_c.png";

            string fileEdct = "layercontrol_extrudetemp_c.png";

            // Icon files are looked up under the application's startup folder.
            string parentpath = Path.Combine(System.Windows.Forms.Application.StartupPath, @"icons\etc\layercontrol");

            string file = Path.Combine( parentpath, filePause );

            string typePrefix = "pause";

            if ( type == HyLayerControlType.HY_LAYER_CONTROL_TYPE_FAN_SPEED)
            {
                typePrefix = "fanspeed";

                file = Path.Combine(parentpath, fileFan);
            }
            else if (type == HyLayerControlType.HY_LAYER_CONTROL_TYPE_BED_TEMP)
            {
                typePrefix = "bedtemp";

                file = Path.Combine(parentpath, fileBed);
            }
            else if (type == HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP)
            {
                typePrefix = "exttemp";

                file = Path.Combine(parentpath, fileEdct);
            }

            string iconId = layerIndex.ToString() + typePrefix;

            if (this.GetChild( iconId ) != null )
            {
                return "";
            }

            float playButtonMargin = 5;
            float offsetXAddFlag = 0;
            float offsetXAddFlagToEachOther = 5;
            // Height of the layer as base thickness times index, e.g. 0.2 and layer 50 give 10.
            float posZ = fBaseThickness * layerIndex;
            string parentid = layerIndex.ToString();

            // Each existing icon tagged with the same layer index pushes the new one 5 further
            // along X, so icons for one layer line up side by side. E.g. two existing icons for
            // layer 12 give an offset of 10.
            for (int i = 0; i < ChildCount; i++)
            {
                Hy3DNode n = GetChildByIndex(i);

                if (n.Tag != null && (n.Tag as string).Equals(parentid))
                {
                    offsetXAddFlag += offsetXAddFlagToEachOther;
                }
            }

            Hy3DImage playButton = new Hy3DImage(Context, iconId);
            // The tag holds the layer index so the loop above can count this icon as a sibling for
            // later icons on that layer.
            playButton.Tag = layerIndex.ToString();

            playButton.LoadImage( file );
            playButton.UseBillboard = true;
            playButton.UseFixedSize = true;
            playButton.Mesh.UseDrawingTwoSides = true;
            playButton.Mesh.ReceiveLight = false;
            playButton.MeshHorizontalAlign = ALIGN.LEFT;

            Hy3DControl control = (Hy3DControl)Context;

            // X starts 5 past the platform's far edge plus the sibling offset, Y stays at the
            // platform origin, and Z is the layer height above the platform origin.
            playButton.Position.Set(control.PlatformOrg.X + control.PlatformDimension.X + playButtonMargin + offsetXAddFlag,
                control.PlatformOrg.Y,
                control.PlatformOrg.Z + posZ);

            // Inserted at the front of the child list, the same place UpdateLayerControlIcon puts
            // an icon back after moving it.
            AddChildFront(playButton);

            return iconId;
        }

        /// <summary>
        /// Moves an existing icon to a new height above the platform origin while keeping X and Y;
        /// removing and re-adding puts it back at the front of the child list. Unknown ids are
        /// ignored.
        /// </summary>
        public void UpdateLayerControlIcon(string id, float fHeight)
        {
            Hy3DImage icon = this.GetChild(id) as Hy3DImage;
           
            if (icon != null)
            {
                Hy3DControl control = (Hy3DControl)Context;

                icon.Position.Z = control.PlatformOrg.Z + fHeight;

                RemoveChild(icon);

                AddChildFront(icon);
            }
        }

        /// <summary>
        /// Returns false when no child has the id, and true after removing it.
        /// </summary>
        public bool RemoveLayerControlIcon(string id)
        {
            Hy3DNode node = GetChild(id);

            if (node != null)
            {
                RemoveChild(id);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds a dirty grid before drawing and then refreshes the crosshair, so a unit change
        /// shows up in the frame that notices it.
        /// </summary>
        public override void Draw( bool pickingMode = false )
        {
            if ( DirtyGrid )
            {
                Hy3DControl control = (Hy3DControl)Context;

                UpdateGrid( control.PlatformOrg );

                DirtyGrid = false;
            }

            UpdateCameraTarget();

            base.Draw( pickingMode );
        }

        /// <summary>
        /// The sign post is kept on the control's Background, not under the bed. Width and height
        /// apply only when it is created; calling again with other sizes while it exists changes
        /// nothing.
        /// </summary>
        public void ShowSignPost(bool show, float width = 260, float height = 38)
        {
            Hy3DControl ctl = (Hy3DControl)mContext;
            Hy3DSignPost post = (Hy3DSignPost)ctl.Background.GetChild(ID_SIGN_POST);

            if (show == true)
            {
                if (post == null)
                {
                    post = new Hy3DSignPost(Context, ID_SIGN_POST);
                    post.Width = width;
                    post.Height = height;
                    ctl.Background.AddChild(post);
                    // Subscribed when the post is created and unsubscribed before it is removed,
                    // so the control keeps no handler for a detached post.
                    ctl.EventResize += post.Reposition;
                }
            }
            else
            {
                if (post != null)
                {
                    ctl.EventResize -= post.Reposition;
                    ctl.Background.RemoveChild(ID_SIGN_POST);
                }
            }
        }

        /// <summary>
        /// Ignored while the sign post is not shown.
        /// </summary>
        public void SetSignPostText(string text)
        {
            Hy3DControl ctl = (Hy3DControl)mContext;
            Hy3DSignPost post = (Hy3DSignPost)ctl.Background.GetChild(ID_SIGN_POST);

            if (post != null)
            {
                post.SetText(text);
            }
        }

        /// <summary>
        /// Gets or sets whether the platform box can be picked; returns false, and the setter does
        /// nothing, when the box does not exist.
        /// </summary>
        public bool PickableBoundarybox
        {
            get
            {
                Hy3DBox frame = (Hy3DBox)GetChild(ID_FRAME_BOX);

                return frame != null ? frame.Pickable : false;
            }
            set
            {
                Hy3DBox frame = (Hy3DBox)GetChild(ID_FRAME_BOX);

                if (frame != null)
                {
                    frame.Pickable = value;
                }
            }
        }
    }
}
