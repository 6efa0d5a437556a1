/*
 * Builds the right-top overlay panel that switches how a G-code path is coloured and whether it is
 * shown as a solid model. The constructor paints a 120×123 texture bitmap with a background, a
 * border, a framed group and localised labels, hands it to the plane and adds three checkboxes as
 * children. Speed and type act as a pair of exclusive options. Each of them has a handler run
 * before a change that unchecks the other one when it is being turned on, and a handler run after
 * the change that switches the GCodeVisual mode. Every applied change sets ForceUpdatePath and
 * starts an asynchronous path update through the status manager.
 */
using System;

using System.Drawing;
using OpenTK;
using OpenTK.Graphics.OpenGL;

using Cubicreator.Engine3D.Model3D._3DUI;
using Cubicreator.UICore;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    class HyGCodeVisualMenu : Hy3DViewPlane
    {
        /// <summary>
        /// The panel size is used both for the plane and for the texture bitmap painted below.
        /// </summary>
        const int WIDTH = 120;
        const int HEIGHT = 123;

        /// <summary>
        /// Child ids, used by the handlers to look the checkboxes up again with GetChild.
        /// </summary>
        const string ID_CHK_SPEED = "checkbox_speed";
        const string ID_CHK_TYPE = "checkbox_type";
        const string ID_CHK_SOLID = "checkbox_solid";

        GCodeVisual mGCodeVisual;

        public HyGCodeVisualMenu(GCodeVisual gcodeVisual, string id)
            : base(gcodeVisual.Context, id, WIDTH, HEIGHT) 
        {
                mGCodeVisual = gcodeVisual;

                // (1) create backgroud

                // visual setting.
                HyLanguageManager lm = HyLanguageManager.GetInstance();
                // Captions come from the language manager by key, so the painted labels follow the
                // current language.
                String sCaption = lm.GetText("gcodeMenu_pathcolor");
                String sSpeed = lm.GetText("gcodeMenu_speed");
                String sType = lm.GetText("gcodeMenu_type");
                String sSolid = lm.GetText("gcodeMenu_solid");


                SetColor(Hy3DColor.Gray);


                Mesh.UseNoHiding = false;
                Location = Cubicreator.Engine3D.Model3D._3DUI.UiLocation.RIGHT_TOP;
             
                // gen texture image
                Bitmap bmp = new Bitmap(WIDTH, HEIGHT, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(bmp);
                Rectangle bounds = new Rectangle(0, 0, WIDTH, HEIGHT);

                Color norm = Color.FromArgb(0xff, 60, 60, 60);
                SolidBrush defaultBrush = new SolidBrush(norm);
                SolidBrush shadowBrush = new SolidBrush(Color.White);
                g.FillRectangle(defaultBrush, bounds);

                Pen pen = new Pen(Brushes.Gray);
                pen.Width = 2.0F;
                // A 2-pixel gray border inset by one pixel, so the whole stroke stays inside the
                // bitmap.
                g.DrawRectangle(pen, new Rectangle(1,1,WIDTH-2, HEIGHT-2));
                pen.Width = 1.0F;
                pen.Color = Color.FromArgb(0xff, 0x00, 0x00, 0x00);

                // Frame around the speed and type options.
                g.DrawRectangle(pen, new Rectangle(8, 13, 104, 70)); // grape box

                // Repaints the background over the frame's top edge where the caption goes, so the
                // caption appears to break the line.
                g.FillRectangle(defaultBrush, new Rectangle(13, 6, 68, 15)); // remove caption background.

                Font font = new Font("Malgun Gothic", 10, FontStyle.Bold);
                Font smallFont = new Font("Malgun Gothic", 8, FontStyle.Bold);

                Hy3DUtil.DrawShadowedText(g, shadowBrush, sCaption, font, new PointF(12,3));
                Hy3DUtil.DrawShadowedText(g, shadowBrush, sSpeed, smallFont, new PointF(18,28));
                Hy3DUtil.DrawShadowedText(g, shadowBrush, sType, smallFont, new PointF(18,55));
                Hy3DUtil.DrawShadowedText(g, shadowBrush, sSolid, smallFont, new PointF(12.0F, 95.0F));

                // apply texture
                SetTextureBitmap(bmp);

                //
                // (2) create checkbox children
                //
                int offsetX = 34;


                // check speed
                Hy3DCheckbox chkSpeed = new Hy3DCheckbox(Context, ID_CHK_SPEED);
                // CheckOnly is set on the speed and type boxes only; together with the EventEnable
                // handlers this makes them act as exclusive options.
                chkSpeed.CheckOnly = true;
                chkSpeed.Mesh.UseDepthTest = true;
                chkSpeed.Position.Set((float)offsetX, 26, 0);
                chkSpeed.AppliedCheckStateEvent += new Hy3DEventHandler(OnChangeCheckSpeed);
                chkSpeed.EventEnable += new Hy3DEventHandler(OnPrepareChangeCheckSpeed);
                // Initial check states mirror the GCodeVisual's current mode and solid flag, so
                // the menu opens in sync with it.
                chkSpeed.Checked = (GCodeVisual.VisualMode == GCodeVisualMode.SPEED);
                AddChild(chkSpeed);

                // check type
                Hy3DCheckbox chkType = new Hy3DCheckbox(Context, ID_CHK_TYPE);
                chkType.CheckOnly = true;
                chkType.Mesh.UseDepthTest = true;
                chkType.Position.Set((float)offsetX, -3, 0);
                chkType.AppliedCheckStateEvent += new Hy3DEventHandler(OnChangeCheckType);
                chkType.EventEnable += new Hy3DEventHandler(OnPrepareChangeCheckType);
                chkType.Checked = (GCodeVisual.VisualMode == GCodeVisualMode.TYPE);
                AddChild(chkType);

                // check solid
                Hy3DCheckbox chkSolid = new Hy3DCheckbox(Context, ID_CHK_SOLID);
                chkSolid.Mesh.UseDepthTest = true;
                // All three checkboxes share offsetX; their y values place them beside the speed,
                // type and solid labels.
                chkSolid.Position.Set((float)offsetX, -40, 0);
                chkSolid.AppliedCheckStateEvent += new Hy3DEventHandler(OnChangeCheckSolid);
                chkSolid.Checked = GCodeVisual.UseSolidModel;
                AddChild(chkSolid);
        }

        GCodeVisual GCodeVisual
        {
            get { return mGCodeVisual; }
        }

        bool OnPrepareChangeCheckSpeed(object sender, Hy3DEventArg e)
        {
            Hy3DCheckbox chkType = (Hy3DCheckbox)GetChild(ID_CHK_TYPE);
            // e.arg carries the new check state as a bool; turning speed on unchecks type first.
            bool checkOn = (bool)e.arg;
            if (checkOn)
                chkType.Checked = false;

            return false;
        }
        bool OnChangeCheckSpeed(object sender, Hy3DEventArg e)
        {
            _ = (Hy3DCheckbox)GetChild(ID_CHK_TYPE);
            bool checkOn = (bool)e.arg;
            // The path is rebuilt only when the mode really changes; unchecking, or checking the
            // mode already active, does nothing.
            if (checkOn && GCodeVisual.VisualMode != GCodeVisualMode.SPEED)
            {
                GCodeVisual.VisualMode = GCodeVisualMode.SPEED;
                // The order is the new mode, then the colour table for that mode, then the force
                // flag, then the asynchronous path update.
                GCodeVisual.CreateSpeedColorTable(GCodeVisual.VisualMode);
                GCodeVisual.ForceUpdatePath = true;
                var statusMgr = HyStatusManager.GetInstance();
                statusMgr.DoGCodePathUpdateAsync(this.Context as Hy3DControl, GCodeVisual);
            }
            return false;
        }
        bool OnPrepareChangeCheckType(object sender, Hy3DEventArg e)
        {
            Hy3DCheckbox chkSpeed = (Hy3DCheckbox)GetChild(ID_CHK_SPEED);
            bool checkOn = (bool)e.arg;
            if (checkOn)
                chkSpeed.Checked = false;

            return false;
        }
        bool OnChangeCheckType(object sender, Hy3DEventArg e)
        {
            _ = (Hy3DCheckbox)GetChild(ID_CHK_SPEED);
            bool checkOn = (bool)e.arg;
            // Same flow as the speed handler, for the type mode.
            if (checkOn && GCodeVisual.VisualMode != GCodeVisualMode.TYPE)
            {
                GCodeVisual.VisualMode = GCodeVisualMode.TYPE;
                GCodeVisual.CreateSpeedColorTable(GCodeVisual.VisualMode);
                GCodeVisual.ForceUpdatePath = true;
                var statusMgr = HyStatusManager.GetInstance();
                statusMgr.DoGCodePathUpdateAsync(this.Context as Hy3DControl, GCodeVisual);
            }
            return false;
        }
        bool OnChangeCheckSolid(object sender, Hy3DEventArg e)
        {
            bool checkOn = (bool)e.arg;
            // Unlike the mode handlers, this one acts on every change, on or off, and always
            // triggers a path update.
            GCodeVisual.UseSolidModel = checkOn;
            GCodeVisual.ForceUpdatePath = true;
            var statusMgr = HyStatusManager.GetInstance();
            statusMgr.DoGCodePathUpdateAsync(this.Context as Hy3DControl, GCodeVisual);
            return false;
        }
    }
}
