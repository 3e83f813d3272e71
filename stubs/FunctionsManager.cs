/*
 * Stand-in for the host's functions manager brick (not to be had): it shows each registered dialog
 * by id in a real modal window and hands back the dialog's Result array; it also shows the host's
 * message box and please-wait window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DD.SysDev.Device;
using GUILibraryInterfaces.DialogBox;

namespace DD.FM.Architecture
{
    public enum MsgIco { mIErr }
    public enum MsgStyle { mSabort }
    public enum MsgBt { mOk }

    /// <summary>How a message box looks: icon, style, buttons and header.</summary>
    public class MsgConf
    {
        public MsgConf(MsgIco icon, MsgStyle style, MsgBt buttons, string header)
        {
            Header = header;
        }

        public string Header { get; private set; }
    }

    public class FunctionsManagerBrick
    {
        private readonly Dictionary<string, KeyValuePair<Type, string>> dialogs = new Dictionary<string, KeyValuePair<Type, string>>();

        /// <summary>Raised with each window once it is shown, so that a caller can watch or answer it.</summary>
        public static event Action<Form> WindowShown;

        /// <summary>Registers a dialog type under its id, with the help topic it shows.</summary>
        public void RegisterDialogBox(string id, Type dialogType, string helpTopic = null)
        {
            dialogs[id] = new KeyValuePair<Type, string>(dialogType, helpTopic);
        }

        public object[] DisplayComplexDialogBox(string id, object[] userData)
        {
            return Display(id, userData, FormBorderStyle.FixedDialog);
        }

        public object[] DisplayComplexDialogBoxNoBorder(string id, object[] userData)
        {
            return Display(id, userData, FormBorderStyle.None);
        }

        public void DisplayMessageDialogBox(MsgConf configuration, List<string> lines)
        {
            Form message = new Form { Text = configuration.Header, ClientSize = new Size(360, 110), FormBorderStyle = FormBorderStyle.FixedDialog };
            Button ok = new Button { Name = "Ok", Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            message.Controls.Add(new Label { Name = "Message", Text = string.Join(Environment.NewLine, lines), Dock = DockStyle.Fill, Padding = new Padding(8) });
            message.Controls.Add(ok);
            message.AcceptButton = ok;
            ShowWindow(message);
        }

        private object[] Display(string id, object[] userData, FormBorderStyle border)
        {
            PSDialogBoxStandard dialog = (PSDialogBoxStandard)Activator.CreateInstance(dialogs[id].Key);
            dialog.Tag = dialogs[id].Value;
            dialog.BuildLayout(id);
            dialog.SetUserData(userData);
            Form window = new Form { Text = dialog.Title, FormBorderStyle = border, ControlBox = dialog.CanBeClosed, ClientSize = dialog.Size };
            window.Controls.Add(dialog);
            window.AcceptButton = (IButtonControl)dialog.Controls.Find("Ok", true)[0];
            dialog.SizeChanged += (sender, e) => window.ClientSize = dialog.Size;
            window.FormClosing += (sender, e) => e.Cancel = !dialog.HostClosing();
            ShowWindow(window);
            return (object[])dialog.Result;
        }

        internal static void ShowWindow(Form window)
        {
            window.StartPosition = FormStartPosition.CenterScreen;
            window.Shown += (sender, e) => WindowShown?.Invoke(window);
            using (window)
            {
                window.ShowDialog();
            }
        }
    }
}

namespace ATV212FunctionTools
{
    /// <summary>The host's please-wait window, shown while an operation runs.</summary>
    public class PleaseDialogBoxManager
    {
        private readonly Form window = new Form { Text = "Please wait", ClientSize = new Size(240, 60), ControlBox = false, StartPosition = FormStartPosition.CenterScreen };

        public PleaseDialogBoxManager(DeviceBrick device)
        {
            window.Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        public void LaunchWaitDialogBox()
        {
            window.Show();
            window.Refresh();
        }

        public void CloseWaitDialogBox()
        {
            window.Close();
        }
    }
}
