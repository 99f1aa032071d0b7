using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalbeVik {
    static class Program {
        static MainForm MForm;
        /// <summary>
        /// Gets the MainForm instance.
        /// MainForm cannot be a static instance because any new forms would create
        /// a new MainForm instead of modifying an existing one.
        /// </summary>
        public static MainForm MainForm {
            get { return MForm; }
        }

        [STAThread]
        static void Main(string[] args) {
            // Check for Factory Mode (Boolean)
            List<string> largs = new List<string>(args);
            bool factoryMode = false;
            if (largs.Count > 0 && largs[0] == "/fact") {
                factoryMode = true;
                largs.RemoveAt(0);
            }
            string loadedfilename = null;
            if (largs.Count > 0) {
                loadedfilename = largs[0];
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MForm = new MainForm(loadedfilename, factoryMode);
            MForm.creatFirstuseForm();

            Application.Run(MainForm);
        }
    }
}
