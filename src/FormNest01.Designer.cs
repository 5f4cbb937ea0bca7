using System.Drawing;
using System.Windows.Forms;

namespace MelroVan
{
    public partial class FormNest01 : Form
    {
        internal ListBox lstMakroKette;
        internal ListBox lstMelroVan;
        internal Button btnStart;
        internal Button btnGrundmakros;

        public FormNest01()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lstMakroKette = new ListBox();
            lstMelroVan = new ListBox();
            btnStart = new Button();
            btnGrundmakros = new Button();
            SuspendLayout();
            lstMakroKette.Location = new Point(12, 12);
            lstMakroKette.Size = new Size(300, 420);
            lstMakroKette.Name = "lstMakroKette";
            lstMelroVan.Location = new Point(324, 12);
            lstMelroVan.Size = new Size(560, 420);
            lstMelroVan.HorizontalScrollbar = true;
            lstMelroVan.Name = "lstMelroVan";
            btnStart.Location = new Point(12, 444);
            btnStart.Size = new Size(144, 28);
            btnStart.Text = "Start";
            btnStart.Name = "btnStart";
            btnStart.Click += btnStart_Click;
            btnGrundmakros.Location = new Point(168, 444);
            btnGrundmakros.Size = new Size(144, 28);
            btnGrundmakros.Text = "Grundmakros erstellen";
            btnGrundmakros.Name = "btnGrundmakros";
            btnGrundmakros.Click += btnGrundmakros_Click;
            ClientSize = new Size(896, 484);
            Controls.Add(lstMakroKette);
            Controls.Add(lstMelroVan);
            Controls.Add(btnStart);
            Controls.Add(btnGrundmakros);
            Name = "FormNest01";
            Text = "MelroVan";
            Load += FormNest01_Load;
            ResumeLayout(false);
        }
    }
}
