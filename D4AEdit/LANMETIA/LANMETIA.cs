using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace LANMETIA {
    public class PreferredDRM {
        // Basic idea: Register an application with a unique ID.
        // Maintain a secret.
        // In hashed(Product ID + secret), must be equal to Product Key.

        byte[] productID;
        byte[] productKey;
        private const int BITS = 40;
        private const int BYTES = 5;
        private const int CHARS = 8;

        string secret = "<secret>";
        
        // A table to simplify base32 encoding and decoding 
        private static char[] Base32Symbols = { 
            '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 
            'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 
            'N', 'Q', 'R', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z'
        }; // base 32 alphabet

        private static Dictionary<char, int> CreateBase32Numbers() {
            Dictionary<char, int> Base32Numbers = new Dictionary<char, int>();
            for (int i = 0; i < Base32Symbols.Length; i++) {
                Base32Numbers[Base32Symbols[i]] = i;                
            }
            return Base32Numbers;
        }

        private Dictionary<char, int> Base32Numbers = CreateBase32Numbers();

        /// <summary>
        /// Create a DRM with a product key.
        /// </summary>
        /// <param name="key"></param>
        public PreferredDRM(String key) {
            if (key.Length % CHARS != 0) {
                throw new ArgumentException();
            }
            Initialize(Base32Decode(key));
        }

        /// <summary>
        /// Create a DRM by generating a product key.
        /// </summary>
        public PreferredDRM() {
            // Generate a random product ID
            Random r = new Random();    
            byte[] id = new byte[5];
            r.NextBytes(id);
            Initialize(id);
        }

        /// <summary>
        /// Create a DRM explicitly with a product ID.
        /// </summary>
        /// <param name="key"></param>
        public PreferredDRM(Byte[] key) {
            Initialize(key);
        }

        /// <summary>
        /// Create a DRM with supplied ProductID data.
        /// </summary>
        private void Initialize(Byte[] id) {
            productID = id;
            Refresh();
        }

        /// <summary>
        /// Retrieve the ProductID as a string.
        /// </summary>
        public string ProductID {
            get {
                return Base32Encode(productID);
            }
        }

        /// <summary>
        /// Retrieve the ProductKeys as a string.
        /// </summary>
        public string ProductKey {
            get {
                return Base32Encode(productKey);
            } 
        }

        /// <summary>
        /// Set or get the secret used to derive the ProductKey.
        /// </summary>
        public string Secret {
            get {
                return secret;
            }
            set {
                secret = value; Refresh();
            }
        }

        // Recalculate productKey.
        private void Refresh() {
            // creat an arra whit 5 byte data[0],data[1],...,data[4]
            productKey = new byte[BYTES];
            
            ASCIIEncoding encoder = new ASCIIEncoding();
            HMACMD5 hashfunc = new HMACMD5(encoder.GetBytes(secret));

            byte[] fullhash = hashfunc.ComputeHash(productID);

            // truncate over long hashes
            Array.ConstrainedCopy(fullhash, 0, productKey, 0, BYTES);
        }

        /// <summary>
        /// Encode a byte region as a string in a base32 representation.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        string Base32Encode(byte[] data) {
            // Encodes the numbers passed in to a Base32 string
            StringBuilder sb = new StringBuilder("");
            int numBits = 0;    // Number of bits in current char5
            byte char5 = 0;     // Current base32 char, built bit by bit
            foreach (byte t in data) {     // For every byte of data
                // For every bit (LSB first) in that byte
                byte c = t;
                for (int j = 0; j < 8; j++) {
                    // Add the least significant bit to the next byte
                    char5 >>= 1;
                    if ((c & 1) == 1) // i.e., set the MSB of char5 to LSB of c
                        char5 |= 16;

                    c >>= 1;    // Shift c to the right LSB
                    numBits++;  // One more bit in the current output character
                    if (numBits == 5) // Character is finished
                    {
                        sb.Append(Base32Char(char5));
                        numBits = 0;
                        char5 = 0;
                    }
                }
            }
            if (numBits != 0) // Partial number left over, just shift right the
                // remaining distance and append
            {
                for (; numBits < 5; ++numBits) {
                    char5 >>= 1; // Shift right rather than left because the data is
                    // written LSB first. The MSB is assumed to be 0
                }
                sb.Append(Base32Char(char5));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Decode a string into a byte region.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        byte[] Base32Decode(string data) {
            int numBits = 0;     // Bits written in this byte so far
            byte thisByte = 0;   // All of the bits currently present in the output

            List<byte> obytes = new List<byte>();

            foreach (char c in data) {
                // Get the binary representation
                int char5 = CharBase32(c);

                // Write the bits of the base 32 character into the
                // current output byte
                for (int i = 0; i < 5; i++) {
                    thisByte >>= 1;                   // shift
                    if ((char5 & 1) == 1) {           // slide top bit of binary
                        thisByte |= 128;              // rep into place
                    }
                    char5 >>= 1;                      // slide y
                    ++numBits;                        // count ...
                    if (numBits == 8)                 // overflow ...
                    {
                        obytes.Add(thisByte);
                        numBits = 0;        // reset
                        thisByte = 0;
                    }
                }
            }

            // Write any remaining bits
            if (numBits != 0) {
                for (; numBits < 8; numBits++) {
                    thisByte >>= 1;
                }
                obytes.Add(thisByte);
            }
            return obytes.ToArray();
        }
        
        /// <summary>
        /// Convert a base32 character to the unsigned integer it represents.
        /// Used by Base32Decode
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        int CharBase32(char c) {
            return (int)(Base32Numbers[c]);
        }

        /// <summary>
        /// Convert an integer to its representation in base 32
        /// Used by Base32Encode-
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        char Base32Char(int i) {
            return Base32Symbols[i];
        }
    }
    
    public class DRMDialog : Form {
        PreferredDRM DRM;
        string ProductKey;

        string Secret;

        RichTextBox explain;
        TextBox ID;
        TextBox Key;
        Button OK;
        Button Cancel;

        const AnchorStyles AnchorStyleFull = AnchorStyles.Left | AnchorStyles.Right;

        //Product Register
        public string ApplicationName = "[Program Name]";

        //Registry Path for Product ID and Key
        string RegPath = @"HKEY_LOCAL_MACHINE\Software\ZiggZorg Systems\Activatotron";

        //Get Working Directory and Check for Product Key Text
        string ExePath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        string ProductKeyFileName = "ProductKeyInfo.txt";

        // ConstructorS

        /// <summary>
        /// Sets up a product registration dialog.
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="secret"></param>
        public DRMDialog(string appName, string secret){
            ApplicationName = appName;
            Secret = secret;
            InitializeComponents();

            // New DRM instance based on stored key or generate new one
            String id = GetIDFromRegistry();
            if (id != null) {
                DRM = new PreferredDRM(id);
            } else {
                DRM = new PreferredDRM();
                id = DRM.ProductID;
                WriteIDToRegistry(id);
            }
            DRM.Secret = secret;

            ID.Text = id;

            ProductKey = GetKeyFromRegistry();
        }

        string Rot13(string i) {
            StringBuilder o = new StringBuilder();
            foreach (char c in i) {
                // first we convert to a lowercase std
                char c2 = Char.ToLower(c);
                // Numbers and Letters only
                if (c2 >= 'a' && c2 <= 'z') {
                    int n = (int)c2 - (int)'a';
                    n = (n + 13) % 26;
                    c2 = (char)(n + (int)'a');
                }
                else if (c2 >= '0' && c2 <= '9') {
                    int n = (int)c2 - (int)'0';
                    n = 9 - n;
                    c2 = (char)(n + (int)'0');
                }
                // Free to convert the upper case if they were originally in upper case
                if (Char.IsUpper(c)) {
                    c2 = Char.ToUpper(c2);
                }
                o.Append(c2);
            }
            return o.ToString();
        }

        string GetObfuscatedStringFromRegistry(string key) {
            string val = (string)Microsoft.Win32.Registry.GetValue(RegPath, Rot13(key), null);
            if (val != null) {
                return Rot13(val);
            }
            return val;
        }

        void SetObfuscatedStringInRegistry(string key, string val) {
            try {
                Microsoft.Win32.Registry.SetValue(RegPath, Rot13(key), Rot13(val));
            }
            catch {
                MessageBox.Show("Activation Requires Administrator Privileges");
                Application.Exit();
            }
        }

        // Key management

        string GetIDFromRegistry() {
            return GetObfuscatedStringFromRegistry(Secret + "ID");
        }

        void WriteIDToRegistry(string ID) {
            SetObfuscatedStringInRegistry(Secret + "ID", ID);
        }

        string GetKeyFromRegistry() {
            return GetObfuscatedStringFromRegistry(Secret + "Key");
        }

        void WriteKeyToRegistry(string Key) {
            SetObfuscatedStringInRegistry(Secret + "Key", Key);
        }
        
        // See if in this version of the application the product key has already been
        // entered.  If not, show this window as a dialog.
        /// <summary>
        /// Set this program as registered if never done so before
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialogIfNecessary() {
            if (ProductKey != null && ProductKey == DRM.ProductKey) {
                return DialogResult.OK;
            }
            else {
                return ShowDialog();
            }
        }


        // Macro for simple textual labels on a form
        Label TextLabel(string text) {
            return new Label { 
                Text = text,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                Anchor = AnchorStyles.Left | AnchorStyles.Right
            };
        }

        void InitializeComponents() {

            this.explain = new RichTextBox();
            this.ID = new System.Windows.Forms.TextBox();
            this.Key = new System.Windows.Forms.TextBox();

            TableLayoutPanel buttons = new TableLayoutPanel();
            this.OK = new Button();
            this.Cancel = new Button();
            
            // Dialog Parameters
            this.Text = string.Format("Enter {0} Product Key", ApplicationName);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Width = 450;
            this.Height = 320;
            // Places cursor in the product key box
            this.Shown += delegate(object o, EventArgs e) { Key.Focus(); };

            // explain, where it says this program requires registration.
            this.explain.DetectUrls = true;
            this.explain.LinkClicked += new LinkClickedEventHandler(Link_Clicked);


            //Displays a message from the ProductKeyInfo.txt file if it can find it
            //if not falls back to a generic non-error relating message
            try {
                System.IO.StreamReader sr = System.IO.File.OpenText(ExePath + "\\" + ProductKeyFileName);
                String ProductKeyInfoData = sr.ReadToEnd();
                sr.Close();
                this.explain.Text = string.Format("This copy of \"{0}\" has not been registered with Contoso Labs.\r\n{1}",
                    ApplicationName, ProductKeyInfoData);
            }
            catch {
                this.explain.Text = ExePath + "\\" + ProductKeyFileName + " is missing! Try re-installing the program.";
            }
            

            this.explain.Multiline = true;
            this.explain.WordWrap = true;
            this.explain.ReadOnly = true;
            this.explain.BorderStyle = BorderStyle.None;
            this.explain.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.explain.HideSelection = true;
            this.explain.Dock = DockStyle.Fill;
            this.explain.SelectionLength = 0;

            // ID is controlled by the program
            this.ID.ReadOnly = true;
            this.ID.BorderStyle = BorderStyle.None;
            this.ID.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            // OK/Cancel buttons
            this.OK.Text = "OK";
            this.OK.Click += delegate(object o, EventArgs e) { 
                if (this.Key.Text == DRM.ProductKey) {
                    WriteKeyToRegistry(DRM.ProductKey);
                    DialogResult = DialogResult.OK;                    
                } else {
                    MessageBox.Show("Incorrect Product Key");
                }
            }; // end of new

            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Text = "Cancel";

            buttons.Dock = DockStyle.Bottom;
            buttons.ColumnCount = 2;
            buttons.Controls.AddRange(
                new Control[] { 
                    TextLabel("Product ID:"), ID,
                    TextLabel("Product Key:"), Key,
                    OK, Cancel
                }
            );

            
            this.Controls.Add(explain);
            this.Controls.Add(buttons);
            AcceptButton = OK;
            CancelButton = Cancel;
        }

        // Opens a document linked to in the explanation text
        void Link_Clicked(object sender, LinkClickedEventArgs e) {
            string[] tempSt = e.LinkText.Split('/');
            if (tempSt.Length > 0) {
                string st = tempSt[tempSt.Length-1];

                // documents in the installation regardless of smart textbox syntax at least for now
                st = ExePath + "\\" + st; 
                
                // look for file in installation path
                try {
                    System.Diagnostics.Process.Start(st);
                }
                catch {
                    try {
                        System.Diagnostics.Process.Start(e.LinkText);
                    }
                    catch {
                        MessageBox.Show("Can't find " + e.LinkText + "! Try opening it manually from the program installation directory or re-installing the program.","File Missing");
                    }
                }
            } else {
                MessageBox.Show("Can't find " + e.LinkText + "! Try opening it manually from the program installation directory or re-installing the program.", "File Missing");
            }
        }
    }
}
