/*
 * Copies text or an image to the WPF clipboard on a separate background STA thread and retries a
 * failed attempt after a delay. Callers build a SetClipboardHelper, may adjust NumberOfRetries and
 * RetryDelay, then call Execute. Execute returns at once, so Success and Exception are filled in
 * later by the worker thread. Each attempt goes through the abstract Perform, which the subclass
 * implements with the stored text or frozen image.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Threading;
using System.IO;

namespace Alvotor.WPF.Clipboard {
    public abstract class ClipboardHelperBase {
        public enum Operation {
            Text,
            Image
        }
        private Operation _operation;
        public Operation Op {
            get { return _operation; }
            protected set { _operation = value; }
        }
        /// <summary>
        /// Counts retries after the first attempt, so the default of 10 allows up to 11 calls to
        /// Perform.
        /// </summary>
        private int _numberOfRetries = 10;
        public int NumberOfRetries {
            get { return _numberOfRetries; }
            set { _numberOfRetries = value; }
        }
        private TimeSpan _retryDelay = TimeSpan.FromMilliseconds(100);
        public TimeSpan RetryDelay {
            get { return _retryDelay; }
            set { _retryDelay = value; }
        }
        private bool _success;
        public bool Success {
            get { return _success; }
            set { _success = value; }
        }
        private Exception _exception;
        public Exception Exception {
            get { return _exception; }
            private set { _exception = value; }
        }
        /// <summary>
        /// The clipboard calls run on a new STA thread because clipboard access needs that
        /// apartment state. Marking it background means it does not keep the process alive.
        /// </summary>
        public void Execute() {
            Thread t = new Thread(PerformWithRetries);
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }
        /// <summary>
        /// With NumberOfRetries at 2, a run that always fails calls Perform three times: retries
        /// goes 2→1, 1→0 and 0→-1, and it sleeps only after the first two failures. A negative
        /// count makes no attempt and leaves Success false.
        /// </summary>
        private void PerformWithRetries() {
            bool success = false;
            int retries = NumberOfRetries;
            TimeSpan delay = RetryDelay;
            while (!success && retries >= 0) {
                try {
                    Perform();
                    success = true;
                }
                catch (Exception ex) {
                    --retries;
                    // Keeps only the latest failure, and it is not cleared when a later attempt
                    // succeeds.
                    _exception = ex;
                    if (retries >= 0 && delay > TimeSpan.Zero) {
                        Thread.Sleep(delay);
                    }
                }
            }
            // Success is written once, after the loop, so it stays at its earlier value while
            // attempts are still running.
            Success = success;
        }
        protected abstract void Perform();
    }
    public class SetClipboardHelper : ClipboardHelperBase {
        private readonly TextDataFormat _format;
        private readonly string _text;
        private readonly BitmapSource _image;
        public SetClipboardHelper(string text) {
            Op = Operation.Text;
            _format = TextDataFormat.Text;
            _text = text;
        }
        public SetClipboardHelper(string text, TextDataFormat format) {
            Op = Operation.Text;
            _format = format;
            _text = text;
        }
        /// <summary>
        /// Re-encodes the source as BMP into memory and decodes it into a new BitmapImage.
        /// </summary>
        public SetClipboardHelper(BitmapSource image) {
            Op = Operation.Image;
            MemoryStream mem = new MemoryStream();
            BmpBitmapEncoder enc = new BmpBitmapEncoder();
            enc.Frames.Add(BitmapFrame.Create(image));
            enc.Save(mem);
            mem.Seek(0, SeekOrigin.Begin);
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            img.StreamSource = mem;
            img.EndInit();
            // Freezing makes the image usable from the worker thread that Execute creates, not
            // just the thread that built this helper.
            img.Freeze();
            _image = img;
        }
        /// <summary>
        /// Op is set only by the constructors, so the switch uses whichever kind of data was
        /// stored.
        /// </summary>
        protected override void Perform() {
            switch (Op){
                case Operation.Text:
		            System.Windows.Clipboard.SetText(_text, _format);
                    break;
                case Operation.Image:
    	            System.Windows.Clipboard.SetImage(_image);
                    break;
            }
        }
    }
}
