/*
 * Dialog base whose OK path can keep the dialog open after validation until another party signals
 * it to close. A button click writes the button code into Result[0], publishes it and any further
 * Result entries through a ModalParam, and sets that ModalParam's BeforeClosing event. After an
 * accepted OK, a worker thread waits on the CloseDialogBox event and then closes the dialog on the
 * UI thread. Closing without a button click, tracked by closedByCross, is handled as a cancel and
 * published the same way.
 */
using System;
using System.Windows.Forms;
using System.Threading;


using GUILibraryInterfaces;
using GUILibraryInterfaces.DialogBox;
using ArchitectureLayer.Common;
using ArchitectureLayer.Architecture;


using DD.FM.Architecture;




namespace ATV212FactorySettings
{
    public partial class DeferredCloseDialogBox : PSDialogBoxStandard
    {

        /// <summary>
        /// Handshake between the dialog and the code that opened it; both events start unsignaled
        /// and reset automatically after releasing one waiter.
        /// </summary>
        public class ModalParam
        {

            public ModalParam(object param)
            {
                this.Param = param;
                this.BeforeClosing = new AutoResetEvent(false);
                this.CloseDialogBox = new AutoResetEvent(false);
                this.Result = null;
            }

            public object Param { get; set; }
            public AutoResetEvent BeforeClosing { get; private set; }
            public AutoResetEvent CloseDialogBox { get; private set; }
            public object Result { get; set; }



        }

        /// <summary>
        /// When null, every closing click closes the dialog at once and nothing is published or
        /// signaled.
        /// </summary>
        protected ModalParam modalParam;

        private Thread onCloseDialogThread;

        public DeferredCloseDialogBox()
            : base()
        {
            InitializeComponent();

        }

        protected override void OnButtonClicked(object sender, int result)
        {
            bool bExitAndCloseDialog = false;
            bool bQueryChanges = false;            
            // Marks this close as button-driven so BeforeClosing does not also run the cancel
            // path.
            closedByCross = false;
            ((object[])Result)[0] = result;
            switch (result)
            {
                case (int)DialogButtonType.Ok:

                    // A false ValidateDialog leaves the dialog open with both flags still false.
                    if (ValidateDialog())
                    {
                        bExitAndCloseDialog = true;
                        bQueryChanges = true;
                        EnableChildren(false);
                        this.Cursor = Cursors.WaitCursor;
                    }
                    break;
                case (int)DialogButtonType.Cancel:
                    bExitAndCloseDialog = true;
                    CancelOrCloseDialog();
                    break;
                case (int)DialogButtonType.Help:
                    bExitAndCloseDialog = false;
                    this.HelpDialog();
                    break;
            }

            if (bExitAndCloseDialog)
            {
                if (modalParam != null)
                {
                    // Only an accepted OK defers closing: the thread blocks until CloseDialogBox
                    // is signaled, while the disabled controls and wait cursor show the pending
                    // work.
                    if(bQueryChanges)
                    {
                        onCloseDialogThread = new Thread(new ThreadStart(OnCloseDialog));
                        onCloseDialogThread.Start();
                    }
                    this.modalParam.Result = ((object[])Result)[0];
                    if (((object[])Result).Length > 1)
                    {
                        // For a three-entry Result, Param becomes a two-entry array holding
                        // Result[1] and Result[2]; with a single entry Param keeps its earlier
                        // value.
                        object[] extraParameters = new object[((object[])Result).Length - 1];
                        Array.Copy((object[])Result, 1, extraParameters, 0, ((object[])Result).Length - 1);
                        this.modalParam.Param = extraParameters;
                    }
                    
                    this.modalParam.BeforeClosing.Set();
                }
                // Cancel, or an OK with no ModalParam, closes immediately.
                if (! bQueryChanges || modalParam == null)
                {
                    CloseDialogBox();
                }
            }
        }


        private void EnableChildren(bool bEnable)
        {
            // Only direct children are toggled; controls inside containers follow their parent's
            // Enabled state.
            foreach (var  item  in this.Controls)
            {
                Control controlItem = (item as Control);
                if (controlItem != null)
                {
                    controlItem.Enabled = bEnable;
                }
            }
        }

        /// <summary>
        /// Waits until the caller signals CloseDialogBox, then re-enables the children and closes
        /// the dialog on the UI thread.
        /// </summary>
        private void OnCloseDialog()
        {
            this.modalParam.CloseDialogBox.WaitOne();
            // Invoke runs both calls on the UI thread, since this method runs on the worker
            // thread.
            this.Invoke(new InvokeEnableChildren(EnableChildren), true);
            this.Invoke(new InvokeCloseDialogBox(CloseDialogBox));
        }

        private bool closedByCross = true;


        public override void BuildLayout(string context)
        {
            // Each new layout rearms the cancel-on-close handling.
            this.closedByCross = true;
            base.BuildLayout(context);
        }

        public override bool BeforeClosing()
        {
            // True when the dialog closes without going through OnButtonClicked, so the cancel
            // result is written and published here instead.
            if (this.closedByCross)
            {
                CancelOrCloseDialog();
                if (this.modalParam != null)
                {
                    this.modalParam.Result = ((object[])Result)[0];
                    if (((object[])Result).Length > 1)
                    {
                        object[] extraParameters = new object[((object[])Result).Length - 1];
                        Array.Copy((object[])Result, 1, extraParameters, 0, ((object[])Result).Length - 1);
                        this.modalParam.Param = extraParameters;
                    }

                    this.modalParam.BeforeClosing.Set();
                }
                // Cleared before CloseDialogBox so a later BeforeClosing call does not cancel and
                // signal a second time.
                this.closedByCross = false;
                CloseDialogBox();
            }
            return base.BeforeClosing();
        }
    }
}
