/*
 * Keeps one conversion window. Open copies the chosen picture into the preview and remembers its
 * path. Convert turns the preview into a closed solid with ConvertToStl, writes it as an .stl
 * named after the picture in the Image folder, hides the window and raises CMD_IMAGE_LOAD with
 * that path. ConvertToStl is static and depends only on its arguments. Width, height and base are
 * in the same units as the STL coordinates, and resolution limits how many samples the longer side
 * gets.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Converts a picture (bmp/jpg/png) into a printable relief: every sampled pixel becomes a
    /// column whose height follows its darkness, on a base plate. The solid is written as a binary
    /// STL file under the Image folder and loaded as a model through CMD_IMAGE_LOAD.
    /// </summary>
    public class HyFrmImageConvert : Form, IHyFormEditor
    {
        private const string HY_FORM_EDITOR_NAME = "HyFrmImageConvert";
        private static HyFrmImageConvert m_Instance = null;

        /// <summary>
        /// Empty until LoadImage runs; it supplies the .stl file name.
        /// </summary>
        private string m_strImagePath = string.Empty;
        private PictureBox m_Preview;
        private NumericUpDown m_NumWidth;
        private NumericUpDown m_NumHeight;
        private NumericUpDown m_NumBase;
        private NumericUpDown m_NumResolution;
        private CheckBox m_ChkInvert;
        private Button m_BtnOpen;
        private Button m_BtnConvert;
        private Label[] m_arrLabel;

        public static HyFrmImageConvert GetInstance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
            {
                m_Instance = new HyFrmImageConvert();
            }
            return m_Instance;
        }

        private HyFrmImageConvert()
        {
            m_Preview = new PictureBox { Size = new Size(200, 200), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            // Width runs 10 to 300, relief height 0.5 to 50, base 0.2 to 20, and resolution 10 to
            // 400 samples.
            m_NumWidth = new NumericUpDown { Minimum = 10, Maximum = 300, Value = 50 };
            m_NumHeight = new NumericUpDown { Minimum = 0.5m, Maximum = 50, Value = 3, DecimalPlaces = 1, Increment = 0.5m };
            m_NumBase = new NumericUpDown { Minimum = 0.2m, Maximum = 20, Value = 1, DecimalPlaces = 1, Increment = 0.2m };
            m_NumResolution = new NumericUpDown { Minimum = 10, Maximum = 400, Value = 100 };
            m_ChkInvert = new CheckBox { Name = "m_ChkInvert", AutoSize = true };
            m_BtnOpen = new Button { Name = "m_BtnOpen", AutoSize = true, FlatStyle = FlatStyle.Flat };
            m_BtnConvert = new Button { Name = "m_BtnConvert", AutoSize = true, FlatStyle = FlatStyle.Flat };

            Control[] arrInput = { m_NumWidth, m_NumHeight, m_NumBase, m_NumResolution };
            string[] arrName = { "lblImageWidth", "lblImageHeight", "lblImageBase", "lblImageResolution" };
            TableLayoutPanel oTable = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10), AutoSize = true };
            // The preview fills row 0 across both columns, so label and input rows start at row 1,
            // the invert box sits in row 5 and the buttons in row 6.
            oTable.Controls.Add(m_Preview, 0, 0);
            oTable.SetColumnSpan(m_Preview, 2);
            m_arrLabel = new Label[arrInput.Length];
            for (int i = 0; i < arrInput.Length; i++)
            {
                m_arrLabel[i] = new Label { Name = arrName[i], AutoSize = true, Anchor = AnchorStyles.Left };
                oTable.Controls.Add(m_arrLabel[i], 0, i + 1);
                oTable.Controls.Add(arrInput[i], 1, i + 1);
            }
            oTable.Controls.Add(m_ChkInvert, 1, arrInput.Length + 1);
            oTable.Controls.Add(m_BtnOpen, 0, arrInput.Length + 2);
            oTable.Controls.Add(m_BtnConvert, 1, arrInput.Length + 2);
            Controls.Add(oTable);

            m_BtnOpen.Click += delegate
            {
                using (OpenFileDialog oDlg = new OpenFileDialog { Filter = "Image Files|*.bmp;*.jpg;*.jpeg;*.png" })
                {
                    if (oDlg.ShowDialog(this) == DialogResult.OK)
                    {
                        LoadImage(oDlg.FileName);
                    }
                }
            };
            m_BtnConvert.Click += delegate
            {
                // Nothing happens until a picture has been loaded.
                if (m_Preview.Image == null)
                {
                    return;
                }
                string strFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Image\\";
                Directory.CreateDirectory(strFolder);
                // The picture's base name is reused, so "photo.png" writes Image\photo.stl, and
                // File.Create overwrites an earlier result of the same name.
                string strStl = strFolder + Path.GetFileNameWithoutExtension(m_strImagePath) + ".stl";
                ConvertToStl((Bitmap)m_Preview.Image, strStl, (float)m_NumWidth.Value, (float)m_NumHeight.Value, (float)m_NumBase.Value, (int)m_NumResolution.Value, m_ChkInvert.Checked);
                Hide();
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_IMAGE_LOAD, strStl);
            };

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // A user close only hides, so the loaded picture and the values survive to the next
            // showing.
            FormClosing += delegate (object sender, FormClosingEventArgs e)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };

            UpdateTheme(HyMiretoConstant.Property.ThemeType);
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
            RegisterEditor();
        }

        public void LoadImage(string strPath)
        {
            m_strImagePath = strPath;
            // The picture is copied into a new Bitmap and the loaded one is disposed, which
            // releases the lock Image.FromFile keeps on the file.
            using (Image oImage = Image.FromFile(strPath))
            {
                m_Preview.Image = new Bitmap(oImage);
            }
        }

        /// <summary>
        /// Writes the relief of the image as a closed binary STL. The image is sampled to at most
        /// nResolution points on its longer side; X spans fWidth mm and Y keeps the image's aspect.
        /// Dark pixels rise to fBase + fHeight (light ones when bInvert), light ones stay at fBase.
        /// </summary>
        public static void ConvertToStl(Bitmap oImage, string strStlPath, float fWidth, float fHeight, float fBase, int nResolution, bool bInvert)
        {
            // The scale never exceeds 1, so small pictures are not enlarged. An 800x600 picture at
            // resolution 100 gets scale 0.125, giving nx 100 and ny 75.
            float fScale = Math.Min(1f, nResolution / (float)Math.Max(oImage.Width, oImage.Height));
            // At least 2 samples per axis guarantee one grid cell and a divisor nx - 1 of at least
            // 1. In the example, fStep = 50 / 99 ≈ 0.505 and Y spans 74 × 0.505 ≈ 37.4.
            int nx = Math.Max(2, (int)(oImage.Width * fScale));
            int ny = Math.Max(2, (int)(oImage.Height * fScale));
            float fStep = fWidth / (nx - 1);
            float[,] arrZ = new float[nx, ny];
            using (Bitmap oSample = new Bitmap(oImage, nx, ny))
            {
                for (int i = 0; i < nx; i++)
                {
                    for (int j = 0; j < ny; j++)
                    {
                        Color c = oSample.GetPixel(i, j);
                        // Weighted brightness from 0 (black) to 1 (white); alpha is ignored.
                        float fLight = (0.299f * c.R + 0.587f * c.G + 0.114f * c.B) / 255f;
                        // With base 1 and height 3, black gives 4, white gives 1 and mid gray
                        // (0.5) gives 2.5; bInvert swaps black and white.
                        arrZ[i, j] = fBase + fHeight * (bInvert ? fLight : 1f - fLight);
                    }
                }
            }

            // Image row 0 is the top edge, so it lies at the largest Y.
            Func<int, int, bool, float[]> P = (i, j, bTop) => new float[] { i * fStep, (ny - 1 - j) * fStep, bTop ? arrZ[i, j] : 0f };
            // Each cell gets 2 top and 2 bottom triangles. Each edge segment gets a 2-triangle
            // wall on both opposite sides. For 100 by 75 samples this gives 4·99·74 + 4·99 + 4·74
            // = 29996.
            int nTriangles = 4 * (nx - 1) * (ny - 1) + 4 * (nx - 1) + 4 * (ny - 1);
            using (BinaryWriter oWriter = new BinaryWriter(File.Create(strStlPath)))
            {
                // Binary STL layout: an 80-byte zero header, a 32-bit triangle count, then 50
                // bytes per triangle (12 floats and a 16-bit attribute). The file is 84 + 50·N
                // bytes.
                oWriter.Write(new byte[80]);
                oWriter.Write((uint)nTriangles);
                Action<float[], float[], float[]> Tri = (a, b, c) =>
                {
                    // The normal is (b - a) × (c - a) scaled to unit length, so vertex order
                    // decides which way it points. A zero-area triangle keeps (0, 0, 0).
                    float ux = b[0] - a[0], uy = b[1] - a[1], uz = b[2] - a[2], vx = c[0] - a[0], vy = c[1] - a[1], vz = c[2] - a[2];
                    float nxv = uy * vz - uz * vy, nyv = uz * vx - ux * vz, nzv = ux * vy - uy * vx;
                    float fLen = (float)Math.Sqrt(nxv * nxv + nyv * nyv + nzv * nzv);
                    if (fLen > 0) { nxv /= fLen; nyv /= fLen; nzv /= fLen; }
                    foreach (float f in new float[] { nxv, nyv, nzv, a[0], a[1], a[2], b[0], b[1], b[2], c[0], c[1], c[2] })
                    {
                        oWriter.Write(f);
                    }
                    oWriter.Write((ushort)0);
                };
                // Top relief (counter-clockwise seen from above) and flat bottom (seen from below).
                for (int i = 0; i < nx - 1; i++)
                {
                    for (int j = 0; j < ny - 1; j++)
                    {
                        Tri(P(i, j + 1, true), P(i + 1, j + 1, true), P(i + 1, j, true));
                        Tri(P(i, j + 1, true), P(i + 1, j, true), P(i, j, true));
                        // The bottom reuses each cell's corners at z 0 with the last two swapped,
                        // so its normals point down.
                        Tri(P(i, j + 1, false), P(i + 1, j, false), P(i + 1, j + 1, false));
                        Tri(P(i, j + 1, false), P(i, j, false), P(i + 1, j, false));
                    }
                }
                // Side walls: front (last row), back (first row), left and right columns.
                for (int i = 0; i < nx - 1; i++)
                {
                    // Walls rise from z 0 to the surface height at each border sample, so they
                    // meet the top's edges and close the solid. The front row (j = ny - 1) lies at
                    // y 0 and faces -y.
                    Tri(P(i, ny - 1, false), P(i + 1, ny - 1, false), P(i + 1, ny - 1, true));
                    Tri(P(i, ny - 1, false), P(i + 1, ny - 1, true), P(i, ny - 1, true));
                    Tri(P(i + 1, 0, false), P(i, 0, false), P(i, 0, true));
                    Tri(P(i + 1, 0, false), P(i, 0, true), P(i + 1, 0, true));
                }
                for (int j = 0; j < ny - 1; j++)
                {
                    // The left column (x 0) faces -x; the right column reverses the order so it
                    // faces +x.
                    Tri(P(0, j, false), P(0, j + 1, false), P(0, j + 1, true));
                    Tri(P(0, j, false), P(0, j + 1, true), P(0, j, true));
                    Tri(P(nx - 1, j + 1, false), P(nx - 1, j, false), P(nx - 1, j, true));
                    Tri(P(nx - 1, j + 1, false), P(nx - 1, j, true), P(nx - 1, j + 1, true));
                }
            }
        }

        #region Implemented members : IHyFormEditor
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            Text = HyLanguageManager.GetInstance().GetText("HyFrmImageConvertTitle");
            // Each translated control is looked up by its Name; the preview and numeric inputs
            // carry no text.
            foreach (Control oControl in new Control[] { m_arrLabel[0], m_arrLabel[1], m_arrLabel[2], m_arrLabel[3], m_ChkInvert, m_BtnOpen, m_BtnConvert })
            {
                oControl.Text = HyLanguageManager.GetInstance().GetText(oControl.Name);
            }
        }

        public void RefreshStatus()
        {
        }

        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
            // Only the four numeric inputs take the input-control background.
            foreach (NumericUpDown oInput in new NumericUpDown[] { m_NumWidth, m_NumHeight, m_NumBase, m_NumResolution })
            {
                oInput.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_INPUTCTRL_COLOR;
            }
        }
        #endregion
    }
}
