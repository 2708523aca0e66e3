namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.Utils
{
    using System.IO;
    using System.Windows.Forms;

    using DRAVEVIO.PCM.PCMInterfaces;

    /// <summary>
    /// Asks the user which application design of the connectivity package an IED has.
    /// </summary>
    public class AppDesignSelection : Form
    {
        private readonly ListBox _designList = new ListBox { Dock = DockStyle.Fill };

        /// <summary>
        /// Initializes a new instance of the <see cref="AppDesignSelection"/> class, listing the
        /// application designs of the IED's connectivity package.
        /// </summary>
        public AppDesignSelection(IPCMNavigatorStructureObject iedNso)
        {
            Text = "Select the application design";
            var okButton = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            string designsDir = Path.Combine(iedNso.Kernel.GetConnPackInfo(iedNso.PCMObjectType).Path, "Application Designs");
            foreach (string designDir in Directory.GetDirectories(designsDir))
            {
                _designList.Items.Add(Path.GetFileName(designDir));
            }

            Controls.Add(_designList);
            Controls.Add(okButton);
            AcceptButton = okButton;
        }

        /// <summary>
        /// Gets the chosen application design, empty when none was chosen.
        /// </summary>
        public string GetSelectedApplicationDesign()
        {
            return _designList.SelectedItem as string ?? string.Empty;
        }
    }
}
