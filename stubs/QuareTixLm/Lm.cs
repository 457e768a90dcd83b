// Stand-in for the QuareTix.Lm licence manager (Cp, CpConfiguration, LicenseValues) that the
// heat-pump program asks at start. It always refuses: not registered, not in a trial, no
// remaining days, and its registration form accepts no key. No key is made or checked here.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace QuareTix.Lm
{
    /// <summary>What the licence manager is told about the program.</summary>
    public class CpConfiguration
    {
        public CpConfiguration(string configuration) { Configuration = configuration; }
        public string Configuration { get; }
        public CultureInfo Culture { get; set; }
        public string ProgramName { get; set; }
        public Image Logo { get; set; }
    }

    public class RegistrationInfo
    {
        public string Serial { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string Company { get; set; } = string.Empty;
    }

    /// <summary>The state of the licence.</summary>
    public class LicenseValues
    {
        public bool Registered { get; set; }
        public bool IsInTrialTime { get; set; }
        public int RemainingDays { get; set; }
        public DateTime Maintenance { get; set; }
        public bool TimeVersion { get; set; }
        public RegistrationInfo Registration { get; set; } = new RegistrationInfo();
        public bool IsTimeVersion() => TimeVersion;
    }

    /// <summary>The licence manager. Every check gives "not registered, no trial".</summary>
    public class Cp
    {
        private readonly CpConfiguration configuration;

        public Cp(CpConfiguration configuration) { this.configuration = configuration; }

        private static LicenseValues Refused() => new LicenseValues
        {
            Registered = false,
            IsInTrialTime = false,
            RemainingDays = 0,
            Maintenance = DateTime.MinValue,
        };

        public LicenseValues ValidateSilent() => Refused();

        /// <summary>Same answer as ValidateSilent; the caller shows its own registration page.</summary>
        public LicenseValues ValidateWithGui() => Refused();

        /// <summary>Shows a registration form that accepts no key.</summary>
        public void ShowRegistrationForm()
        {
            using (var form = new RegistrationForm(configuration)) form.ShowDialog();
        }
    }

    internal class RegistrationForm : Form
    {
        public RegistrationForm(CpConfiguration configuration)
        {
            Text = configuration?.ProgramName ?? "Registration";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 220);

            if (configuration?.Logo != null)
                Controls.Add(new PictureBox { Image = configuration.Logo, SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(10, 10, 100, 200) });

            var serialLabel = new Label { Text = "Serial number:", Bounds = new Rectangle(120, 20, 280, 18) };
            var serial = new TextBox { Bounds = new Rectangle(120, 40, 280, 22) };
            var nameLabel = new Label { Text = "Name:", Bounds = new Rectangle(120, 70, 280, 18) };
            var name = new TextBox { Bounds = new Rectangle(120, 90, 280, 22) };
            var status = new Label { Bounds = new Rectangle(120, 120, 280, 36), ForeColor = Color.DarkRed };
            var register = new Button { Text = "Register", Bounds = new Rectangle(220, 170, 85, 28) };
            var close = new Button { Text = "Close", Bounds = new Rectangle(315, 170, 85, 28), DialogResult = DialogResult.Cancel };
            // No key is accepted: registering always ends with the refusal.
            register.Click += (s, e) => status.Text = "The registration was not accepted.";
            Controls.AddRange(new Control[] { serialLabel, serial, nameLabel, name, status, register, close });
            CancelButton = close;
        }
    }
}
