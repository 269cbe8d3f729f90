/*
 * Lets an administrator edit a password policy in a modal dialog, and checks passwords against
 * such a policy with a static method. The caller sets PasswordPolicy and any localized texts
 * before showing the form, because the Load handler applies the texts and copies the policy into
 * the controls. Each rule is a checkbox paired with a numeric box, and a negative stored value
 * means the rule is off. Any edit enables the Save button, which also serves as the form's
 * unsaved-changes flag for the closing prompt. Save writes the controls back into the policy, with
 * -1 for each unchecked rule, and Verify reads the same fields and returns an error code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace Pelmevia.Utility
{
    public class PelmeviaPassword : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only by btnOK_Click, so the closing handler can tell a saved close from a close with
        /// pending edits.
        /// </summary>
        private bool m_bSave    ;
        /// <summary>
        /// The policy is read in the Load handler and written back in btnOK_Click, so it must be
        /// set before the dialog is shown and read after it closes.
        /// </summary>
        private PelmeviaPasswordPolicy m_Policy;
        private System.Drawing.Icon  m_icon;
        /// <summary>
        /// Passed unchanged to PelmeviaHelp.ShowHelpTopic when Help is clicked.
        /// </summary>
        private int m_nHelpTopicID = 0;
     
        //Localization

     
        public string m_strTitle = "**Password Requirement";
        /// <summary>
        /// These defaults are applied only by LoadLanguageStrings during Load, so any setter below
        /// must be called before the form is shown.
        /// </summary>
        private string m_strInstruction = "**Please set up your password requirement";
        private string m_strPasswordLength = "**Password Length";
        private string m_strNumberOfNumbers = "**Number of Numbers";
        private string m_strNumberOfSymbols = "**Number of Symbols";
        private string m_strNumberOfUpperCaseLetters = "**Number of Upper Case Letters";
        private string m_strNumberOfLowerCaseLetters = "**Number of Lower Case Letters";
        private string m_strValidSymbols = "**Valid Symbols";
        private string m_strSymbolInstruction = "**Please separate the symbols with commas.";
        private string m_strHelpButton = "**Help";
        private string m_strSaveButton = "**Save";
        private string m_strCancelButton = "**Cancel";
        private string m_strConfirmMsg = "**You have made some changes.  Would you like to close the form and lost your changes?";
        private string m_strEmptySymbolMsg = "**Please enter at least one symbol";
        private string m_strMultiCharsSymbolMsg = "**Each symbol should be only one character. Please separate the symbols with commas.";
        


        #region properties of form
        /// <summary>
        /// The Load handler dereferences this value without a null check, so showing the dialog
        /// without setting it throws.
        /// </summary>
        public PelmeviaPasswordPolicy PasswordPolicy
        {
            get
            {
                return m_Policy ;
            }
            set
            {
                m_Policy = value ;
            }
        }


        public string Title
        {
            set
            {
                m_strTitle = value;
            }
        }

        public System.Drawing.Icon DialogIcon
        {
            set
            {
                m_icon = value;
            }
        }


            public string Instruction
            {
                set
                {
                    m_strInstruction = value;
                }
            }

            public string PasswordLengthText
            {
                set
                {
                    m_strPasswordLength  = value;
                }
            }

            public string NumberOfNumbersText
            {
                set
                {
                    m_strNumberOfNumbers = value;
                }
            }

            public string NumberOfSymbolsText
            {
                set
                {
                    m_strNumberOfSymbols  = value;
                }
            }

            public string NumberOfUpperCaseLettersText
            {
                set
                {
                    m_strNumberOfUpperCaseLetters  = value;
                }
            }

            public string NumberOfLowerCaseLettersText
            {
                set
                {
                    m_strNumberOfLowerCaseLetters  = value;
                }
            }

            public string ValidSymbolsText
            {
                set
                {
                    m_strValidSymbols  = value;
                }
            }

            public string SymbolInstructionText
            {
                set
                {
                    m_strSymbolInstruction = value;
                }
            }

            public string HelpButtonText
            {
                set
                {
                    m_strHelpButton = value;
                }
            }

            public string SaveButtonText
            {
                set
                {
                    m_strSaveButton = value;
                }
            }

            public string CancelButtonText
            {
                set
                {
                    m_strCancelButton = value;
                }
            }


            public string CancelConfirmMsg
            {
                set
                {
                    m_strConfirmMsg = value;
                }
            }




            public string EmptySymbolMsg
            {
                set
                {
                    m_strEmptySymbolMsg = value;
                }
            }

            public string MultiCharsSymbolMsg
            {
                set
                {
                    m_strMultiCharsSymbolMsg = value;
                }
            }


            public int HelpTopicID
            {
                set
                {
                    m_nHelpTopicID = value;
                }
            }


        #endregion

        /// <summary>
        /// Sets the same border and box flags that InitializeComponent already sets.
        /// </summary>
        public PelmeviaPassword()
        {
            InitializeComponent(); 
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;

            
        }

        /// <summary>
        /// Copies the localized strings into the controls, replacing the designer's placeholder
        /// texts, including the ampersand shortcuts on the buttons.
        /// </summary>
        private void LoadLanguageStrings()
        {
            Text = m_strTitle;
            Icon = m_icon;             
            lblInstruction.Text  = m_strInstruction;
            chkLength.Text= m_strPasswordLength  ;
            chkNumber.Text = m_strNumberOfNumbers ;
            chkSymbol.Text= m_strNumberOfSymbols   ;
            chkUpper.Text =m_strNumberOfUpperCaseLetters   ;
            chkLower.Text =m_strNumberOfLowerCaseLetters  ;
            lblSymbol.Text =m_strValidSymbols ;
            lblSymInstruction.Text =m_strSymbolInstruction   ;           
            btnHelp.Text =m_strHelpButton ;
            btnOK.Text = m_strSaveButton;
            btnCancel.Text = m_strCancelButton  ;
            
        }

        /// <summary>
        /// Fills the controls from the policy, where any value below zero means the rule is off.
        /// </summary>
        private void PelmeviaPassword_Load(object sender, EventArgs e)
        {
            LoadLanguageStrings();
         
            // Checking a box fires its CheckedChanged handler, which sets the numeric box to 1 and
            // enables Save. The blocks below therefore run afterwards to overwrite that 1 with the
            // stored value, and Save is disabled again at the end. CheckedChanged fires only for
            // rules that are on, because the boxes start unchecked.
            chkLength.Checked =m_Policy.nPasswordLength >= 0;
            chkLower.Checked =m_Policy.nNumberOfLowerCase >= 0;
            chkNumber.Checked =m_Policy.nNumberOfNumbers >= 0;
            chkSymbol.Checked =m_Policy.nNumberOfSymbols >= 0;
            chkUpper.Checked =m_Policy.nNumberOfUpperCase >= 0;

            // Length is set first because nudLength_ValueChanged lowers the other boxes' Maximum
            // to it. A stored count greater than the stored length would then fall outside its
            // box's range when assigned.
            if (m_Policy.nPasswordLength >= 0)
            { 
                nudLength.Value =m_Policy.nPasswordLength;            
            }
            else
            {
                nudLength.Enabled = false;
            }

            if (m_Policy.nNumberOfLowerCase >= 0)
            {
                nudLower.Value =m_Policy.nNumberOfLowerCase  ; 
            }
            else
            {
                nudLower.Enabled = false;
            }

            if (m_Policy.nNumberOfNumbers >= 0)
            {
                nudNumber.Value =m_Policy.nNumberOfNumbers  ; 
            }
            else
            {
                nudNumber.Enabled = false;
            }

            if (m_Policy.nNumberOfSymbols >= 0)
            {
                nudSymbol.Value =m_Policy.nNumberOfSymbols ;                          
            }
            else
            {
                nudSymbol.Enabled = false;
            }

            if (m_Policy.nNumberOfUpperCase >= 0)
            {
                nudUpper.Value =m_Policy.nNumberOfUpperCase;                           
            }
            else
            {
                nudUpper.Enabled = false;
            }


            // A blank stored list is replaced by a built-in default set of symbols. Blank includes
            // whitespace only, because of the Trim.
            if (m_Policy.strValidSymbols.Trim() == "")
            {
                txtSymbol.Text = "!, @, #, %, &, *, (, ), -, _, {, [, }, ], \\, ;, :, ', \", ., /, ?, $, ^, `, ~, +, =, |, <, >"; 

            }
            else
            {
                txtSymbol.Text = m_Policy.strValidSymbols;
            }

            // Resets the state that the CheckedChanged handlers set while the controls were being
            // filled, so an untouched dialog closes without a prompt.
            m_bSave = false;
            btnOK.Enabled= false;
        }

        /// <summary>
        /// Each unchecked rule is stored as -1. Verify never fails on -1, because no count or
        /// length is less than -1.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (chkLength.Checked)
            { 
                m_Policy .nPasswordLength = (int)nudLength.Value;               
            }
            else
            {
                m_Policy .nPasswordLength =-1;
            }

            if (chkLower.Checked)
            {
                m_Policy .nNumberOfLowerCase = (int)nudLower.Value;                         
            }
            else
            {
                m_Policy .nNumberOfLowerCase = -1;
            }

            if (chkNumber.Checked)
            {
                m_Policy .nNumberOfNumbers = (int)nudNumber.Value;                   
            }
            else
            {
                m_Policy .nNumberOfNumbers = -1;
            }
            
            if (chkSymbol.Checked)
            {
                m_Policy .nNumberOfSymbols = (int)nudSymbol.Value;                      
            }
            else
            {
                m_Policy .nNumberOfSymbols = -1;
            }

            if (chkUpper.Checked)
            {
                m_Policy .nNumberOfUpperCase =(int)nudUpper.Value;                            
            }
            else
            {
                m_Policy .nNumberOfUpperCase = -1;
            }

            // The symbol text is stored exactly as typed, whether or not the symbol rule is
            // checked.
            m_Policy.strValidSymbols = txtSymbol.Text;

            // Marking the close as saved before DialogResult is set keeps the FormClosing prompt
            // from appearing, because setting DialogResult on a modal form starts the close.
            m_bSave = true;
            DialogResult = DialogResult.OK; 
        
        }

       

        private void PelmeviaPassword_FormClosing(object sender, FormClosingEventArgs e)
        {            
            // btnOK.Enabled is the dirty flag set by MakeDirty, so the prompt appears only when
            // controls changed and Save was not clicked. Choosing Cancel in the box keeps the form
            // open with the edits; OK lets the close go ahead without copying the controls into
            // the policy.
            if (btnOK.Enabled && (!m_bSave))
            {
                if (DialogResult.Cancel == MessageBox.Show(m_strConfirmMsg, "Please Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    e.Cancel = true;
                    return;
                }

                e.Cancel = false;
               
            }
        
        }

      

        /// <summary>
        /// Closing this way still passes through PelmeviaPassword_FormClosing, which prompts if there
        /// are unsaved edits.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();   
        }




        /// <summary>
        /// Returns 0 when the password meets the policy. Otherwise it returns the first failed rule
        /// in this order: 1 length, 2 digits, 3 symbols, 4 upper case, 5 lower case. Any exception,
        /// such as a null password or symbol list, gives 7.
        /// </summary>
        public static int Verify(PelmeviaPasswordPolicy req, string strUser, string strPassword)
        {
            int nRet = 0 ;

            try
            {

                // A disabled length of -1 never fails, because a length is never below -1. With a
                // length of 8, "abc" (3 characters) returns 1 at once, before any counting.
                if (strPassword.Length < req.nPasswordLength)
                {
                    nRet = 1 ;
                    return nRet ;
                }
                // The split matches the dialog's parsing on spaces and commas. For "!, @" it
                // yields "!", "" and "@", and the empty token can never match.
                string[] Symbols = req.strValidSymbols.Split(' ', ',');

                //error tracking variable
                int nUpperCase = 0; 
                int nLowerCase = 0; 
                int nSymbols = 0;
                int nNumber = 0 ;

                for ( int i = 0 ; i < strPassword.Length ; i ++)
                { 
                    char ch = strPassword[i] ;

                    // Only one of lower, upper or number is counted per character, but the symbol
                    // loop below runs for every character. A letter or digit that also appears in
                    // the symbol list therefore counts twice.
                    if (Char.IsLower(ch))
                    {
                        nLowerCase ++ ;                          
                    
                    }
                    else if (Char.IsUpper(ch))
                    {
                        nUpperCase ++ ;                        
                    }
                    else if ( Char.IsNumber(ch))
                    {
                        nNumber ++ ;                                            
                    }
                    foreach( string strSymbol in Symbols)
                    {
                        // Tokens longer than one character never match.
                        if ((strSymbol.Length == 1) && (strSymbol[0] == ch))
                        {
                            nSymbols ++ ;
                            break;


                        }
                    }

                } 
                
                //verify

                if (( nNumber > -1) && ( nNumber < req.nNumberOfNumbers))
                {
                    nRet = 2 ;
                }

                // Each later check runs only while nRet is still 0, so only the first failure is
                // reported.
                if (( nRet == 0) && ( nSymbols > -1) && ( nSymbols < req.nNumberOfSymbols))
                {
                    nRet = 3 ;
                }

                if (( nRet == 0) && ( nUpperCase > -1) && ( nUpperCase < req.nNumberOfUpperCase))
                {
                    nRet = 4 ;
                }

                if (( nRet == 0) && ( nLowerCase > -1) && ( nLowerCase < req.nNumberOfLowerCase))
                {
                    nRet = 5 ;
                }


            }
            catch ( Exception )
            {
                nRet = 7;
            }

            return nRet ;
 
        }

        private void btnHelp_Click(object sender, EventArgs  e)
        {

           PelmeviaHelp .ShowHelpTopic(m_nHelpTopicID);                

        }



        /// <summary>
        /// Checking the box sets the value to 1, which through nudLength_ValueChanged makes 1 the
        /// ceiling of the other four boxes. Unchecking sets it to 0, which restores their ceiling
        /// of 100. The digits are selected so that typing replaces them.
        /// </summary>
        private void chkLength_CheckedChanged(object sender, EventArgs e)
        {
            nudLength.Enabled = chkLength.Checked;           

            if (!chkLength.Checked)
            {
                nudLength.Value = 0;
            }
            else
            {
  
                ActiveControl = nudLength ;

                nudLength.Value = 1 ;
                nudLength.Select(0, nudLength.Value.ToString().Length);
            }

            MakeDirty();

        }

        

        private void chkUpper_CheckedChanged(object sender, EventArgs e)
        {
            nudUpper.Enabled = chkUpper.Checked;           

            if (!chkUpper.Checked)
            {
                nudUpper.Value = 0;
            }
            else
            {
  
                ActiveControl = nudUpper ;

                nudUpper.Value = 1 ;
              
                nudUpper.Select(0, nudUpper.Value.ToString().Length);
            }

            MakeDirty();

        }

        private void chkLower_CheckedChanged(object sender, EventArgs e)
        {
            nudLower.Enabled = chkLower.Checked;
           

            if (!chkLower.Checked)
            {
                nudLower.Value = 0;
            }
            else
            {
  
                ActiveControl = nudLower;

                nudLower.Value = 1;
               
                nudLower.Select(0, nudLower.Value.ToString().Length);
            }

            MakeDirty();

        }

        /// <summary>
        /// The symbol list is editable only while the symbol rule is on. The box starts disabled in
        /// the designer, and this handler enables it.
        /// </summary>
        private void chkSymbol_CheckedChanged(object sender, EventArgs e)
        {
            nudSymbol.Enabled = chkSymbol.Checked;
          

            if (!chkSymbol.Checked)
            {
                nudSymbol.Value = 0;
                txtSymbol.Enabled = false;
            }
            else
            {
  
                ActiveControl = nudSymbol;

                nudSymbol.Value = 1;              

                nudSymbol.Select(0, nudSymbol.Value.ToString().Length);

                txtSymbol.Enabled = true ;
            }

            MakeDirty();

       }


        private void chkNumber_CheckedChanged(object sender, EventArgs e)
        {
            nudNumber.Enabled = chkNumber.Checked;
 

            if (!chkNumber.Checked)
            {
                nudNumber.Value = 0;
            }
            else
            {
  
                ActiveControl = nudNumber;

                nudNumber.Value = 1;
                 
                nudNumber.Select(0, nudNumber.Value.ToString().Length);
            }

            MakeDirty();

        }

        /// <summary>
        /// The user can blank the box's text while its last value is kept, so an empty box is reset
        /// to 1 on leaving.
        /// </summary>
        private void  nudLength_Leave(object sender, EventArgs e)
        {
            if (nudLength.Text.Trim() == "")
            {
                nudLength.Text = "1";
                nudLength.Value = 1;
            
            }
 
        }

        private void nudNumber_Leave(object sender, EventArgs e)
        {
            if (nudNumber.Text.Trim() == "")
            {
                nudNumber.Text = "1";
                nudNumber.Value = 1;

            }
        }

        private void nudSymbol_Leave(object sender, EventArgs e)
        {
            if (nudSymbol.Text.Trim() == "")
            {
                nudSymbol.Text = "1";
                nudSymbol.Value = 1;

            }

        }

        private void nudUpper_Leave(object sender, EventArgs e)
        {
            if (nudUpper.Text.Trim() == "")
            {
                nudUpper.Text = "1";
                nudUpper.Value = 1;

            }
        }

        private void nudLower_Leave(object sender, EventArgs e)
        {
            if (nudLower.Text.Trim() == "")
            {
                nudLower.Text = "1";
                nudLower.Value = 1;

            }
 
        }

        /// <summary>
        /// Keeps each character count from exceeding the chosen length. A length of 6 caps all four
        /// counts at 6, and a length of 0 (the rule unchecked) restores the limit of 100.
        /// </summary>
        private void nudLength_ValueChanged(object sender, EventArgs e)
        {
            if (nudLength.Value >= 1)
            {
                nudNumber.Maximum = nudLength.Value;
                nudSymbol.Maximum = nudLength.Value;
                nudUpper.Maximum = nudLength.Value;
                nudLower.Maximum = nudLength.Value;
            }
            else
            {
                nudNumber.Maximum = 100;
                nudSymbol.Maximum = 100;
                nudUpper.Maximum = 100;
                nudLower.Maximum = 100;
            }

        }

        /// <summary>
        /// An empty or whitespace-only field shows a message and pulls the focus back here.
        /// </summary>
        private void txtSymbol_Leave(object sender, EventArgs e)
        {
            if (txtSymbol.Text.Trim() == "")
            {
                MessageBox.Show(m_strEmptySymbolMsg) ;
                ActiveControl = txtSymbol;
                return;
            }

            //symbols are separated by any commas or a space

            string strSym = txtSymbol.Text.Trim();

            // The separators must match those in Verify, or the dialog would accept lists that
            // Verify reads differently.
            string[] strSyms = strSym.Split(' ', ',');
            bool bAllEmpty = true;            

            foreach (string str in strSyms)
            {

                // bAllEmpty stays true only while every token is empty. For ", ," all tokens are
                // empty, so the empty-list message is shown after the loop.
                if ((bAllEmpty) && ( str.Length != 0))
                {
                    bAllEmpty = false;
                }
                     
                    // Any token longer than one character, such as "ab" in "!, ab", triggers the
                    // message, returns focus here and stops the scan.
                    if (str.Length > 1)
                    {
                        MessageBox.Show(m_strMultiCharsSymbolMsg);
                        ActiveControl = txtSymbol;
                        break;
                    
                    }
            }

            if (bAllEmpty)
            {

                MessageBox.Show(m_strEmptySymbolMsg);
                ActiveControl = txtSymbol;


            }
        }

        /// <summary>
        /// A changed count or symbol list enables Save, as a checked or unchecked rule does.
        /// </summary>
        private void Rule_Changed(object sender, EventArgs e)
        {
            MakeDirty();
        }

        /// <summary>
        /// Enabling Save is the only dirty marker in the form, and PelmeviaPassword_FormClosing reads
        /// it back.
        /// </summary>
        private void MakeDirty()
        {

            btnOK.Enabled= true;
 

        }

        #region "Windows Form Designer generated code"
	
        private System.Windows.Forms.CheckBox chkNumber;
        private System.Windows.Forms.CheckBox chkSymbol;
        private System.Windows.Forms.CheckBox chkLength;
        private System.Windows.Forms.NumericUpDown nudNumber;
        private System.Windows.Forms.NumericUpDown nudSymbol;
        private System.Windows.Forms.NumericUpDown nudLength;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblInstruction;
      
  
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.CheckBox chkLower;
        private System.Windows.Forms.CheckBox chkUpper;
        private System.Windows.Forms.NumericUpDown nudUpper;
        private System.Windows.Forms.NumericUpDown nudLower;
        private System.Windows.Forms.Panel pnlSave;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlSymbol;
        private System.Windows.Forms.TextBox txtSymbol;
        private System.Windows.Forms.Label lblSymbol;
        private System.Windows.Forms.Label lblSymInstruction;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Releases the designer's components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three stacked panels for the length, number and symbol rules, the symbol list,
        /// and the upper- and lower-case rules, above a button panel, and wires the event handlers.
        /// The symbol text box starts disabled, and the numeric boxes keep the default range of 0
        /// to 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkNumber = new System.Windows.Forms.CheckBox();
            this.chkSymbol = new System.Windows.Forms.CheckBox();
            this.chkLength = new System.Windows.Forms.CheckBox();
            this.nudNumber = new System.Windows.Forms.NumericUpDown();
            this.nudSymbol = new System.Windows.Forms.NumericUpDown();
            this.nudLength = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.chkLower = new System.Windows.Forms.CheckBox();
            this.chkUpper = new System.Windows.Forms.CheckBox();
            this.nudUpper = new System.Windows.Forms.NumericUpDown();
            this.nudLower = new System.Windows.Forms.NumericUpDown();
            this.pnlSave = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlSymbol = new System.Windows.Forms.Panel();
            this.lblSymInstruction = new System.Windows.Forms.Label();
            this.lblSymbol = new System.Windows.Forms.Label();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLength)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLower)).BeginInit();
            this.pnlSave.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlSymbol.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkNumber
            // 
            this.chkNumber.AutoSize = true;
            this.chkNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNumber.Location = new System.Drawing.Point(10, 96);
            this.chkNumber.Name = "chkNumber";
            this.chkNumber.Size = new System.Drawing.Size(137, 17);
            this.chkNumber.TabIndex = 3;
            this.chkNumber.Text = "**  Number of Numbers:";
            this.chkNumber.UseVisualStyleBackColor = true;
            this.chkNumber.CheckedChanged += new System.EventHandler(this.chkNumber_CheckedChanged);
            // 
            // chkSymbol
            // 
            this.chkSymbol.AutoSize = true;
            this.chkSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSymbol.Location = new System.Drawing.Point(10, 130);
            this.chkSymbol.Name = "chkSymbol";
            this.chkSymbol.Size = new System.Drawing.Size(131, 17);
            this.chkSymbol.TabIndex = 5;
            this.chkSymbol.Text = "** Number of Symbols:";
            this.chkSymbol.UseVisualStyleBackColor = true;
            this.chkSymbol.CheckedChanged += new System.EventHandler(this.chkSymbol_CheckedChanged);
            // 
            // chkLength
            // 
            this.chkLength.AutoSize = true;
            this.chkLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLength.Location = new System.Drawing.Point(10, 62);
            this.chkLength.Name = "chkLength";
            this.chkLength.Size = new System.Drawing.Size(125, 17);
            this.chkLength.TabIndex = 1;
            this.chkLength.Text = "** Password Length: ";
            this.chkLength.UseVisualStyleBackColor = true;
            this.chkLength.CheckedChanged += new System.EventHandler(this.chkLength_CheckedChanged);
            // 
            // nudNumber
            // 
            this.nudNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudNumber.Location = new System.Drawing.Point(303, 95);
            this.nudNumber.Name = "nudNumber";
            this.nudNumber.Size = new System.Drawing.Size(53, 20);
            this.nudNumber.TabIndex = 4;
            this.nudNumber.ValueChanged += new System.EventHandler(this.Rule_Changed);
            this.nudNumber.Leave += new System.EventHandler(this.nudNumber_Leave);
            // 
            // nudSymbol
            // 
            this.nudSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudSymbol.Location = new System.Drawing.Point(303, 129);
            this.nudSymbol.Name = "nudSymbol";
            this.nudSymbol.Size = new System.Drawing.Size(53, 20);
            this.nudSymbol.TabIndex = 6;
            this.nudSymbol.ValueChanged += new System.EventHandler(this.Rule_Changed);
            this.nudSymbol.Leave += new System.EventHandler(this.nudSymbol_Leave);
            // 
            // nudLength
            // 
            this.nudLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudLength.Location = new System.Drawing.Point(303, 60);
            this.nudLength.Name = "nudLength";
            this.nudLength.Size = new System.Drawing.Size(53, 20);
            this.nudLength.TabIndex = 2;
            this.nudLength.ValueChanged += new System.EventHandler(this.nudLength_ValueChanged);
            this.nudLength.ValueChanged += new System.EventHandler(this.Rule_Changed);
            this.nudLength.Leave += new System.EventHandler(this.nudLength_Leave);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(200, 16);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&Save";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(282, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblInstruction
            // 
            this.lblInstruction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstruction.Location = new System.Drawing.Point(7, 10);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(350, 42);
            this.lblInstruction.TabIndex = 0;
            this.lblInstruction.Text = "** Please set up your password requirement.";
            // 
            // groupBox1
            // 
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(8, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(352, 3);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.Location = new System.Drawing.Point(12, 16);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 13;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.chkLower);
            this.pnlBottom.Controls.Add(this.chkUpper);
            this.pnlBottom.Controls.Add(this.nudUpper);
            this.pnlBottom.Controls.Add(this.nudLower);
            this.pnlBottom.Location = new System.Drawing.Point(0, 204);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(363, 67);
            this.pnlBottom.TabIndex = 6;
            // 
            // chkLower
            // 
            this.chkLower.AutoSize = true;
            this.chkLower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLower.Location = new System.Drawing.Point(11, 39);
            this.chkLower.Name = "chkLower";
            this.chkLower.Size = new System.Drawing.Size(178, 17);
            this.chkLower.TabIndex = 13;
            this.chkLower.Text = "** Number of Lower Case Letter:";
            this.chkLower.UseVisualStyleBackColor = true;
            this.chkLower.CheckedChanged += new System.EventHandler(this.chkLower_CheckedChanged);
            // 
            // chkUpper
            // 
            this.chkUpper.AutoSize = true;
            this.chkUpper.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUpper.Location = new System.Drawing.Point(11, 5);
            this.chkUpper.Name = "chkUpper";
            this.chkUpper.Size = new System.Drawing.Size(178, 17);
            this.chkUpper.TabIndex = 11;
            this.chkUpper.Text = "** Number of Upper Case Letter:";
            this.chkUpper.UseVisualStyleBackColor = true;
            this.chkUpper.CheckedChanged += new System.EventHandler(this.chkUpper_CheckedChanged);
            // 
            // nudUpper
            // 
            this.nudUpper.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudUpper.Location = new System.Drawing.Point(303, 5);
            this.nudUpper.Name = "nudUpper";
            this.nudUpper.Size = new System.Drawing.Size(53, 20);
            this.nudUpper.TabIndex = 12;
            this.nudUpper.ValueChanged += new System.EventHandler(this.Rule_Changed);
            this.nudUpper.Leave += new System.EventHandler(this.nudUpper_Leave);
            // 
            // nudLower
            // 
            this.nudLower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudLower.Location = new System.Drawing.Point(303, 38);
            this.nudLower.Name = "nudLower";
            this.nudLower.Size = new System.Drawing.Size(53, 20);
            this.nudLower.TabIndex = 14;
            this.nudLower.ValueChanged += new System.EventHandler(this.Rule_Changed);
            this.nudLower.Leave += new System.EventHandler(this.nudLower_Leave);
            // 
            // pnlSave
            // 
            this.pnlSave.Controls.Add(this.btnHelp);
            this.pnlSave.Controls.Add(this.btnOK);
            this.pnlSave.Controls.Add(this.btnCancel);
            this.pnlSave.Controls.Add(this.groupBox1);
            this.pnlSave.Location = new System.Drawing.Point(0, 270);
            this.pnlSave.Name = "pnlSave";
            this.pnlSave.Size = new System.Drawing.Size(363, 49);
            this.pnlSave.TabIndex = 8;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblInstruction);
            this.pnlTop.Controls.Add(this.nudSymbol);
            this.pnlTop.Controls.Add(this.nudNumber);
            this.pnlTop.Controls.Add(this.nudLength);
            this.pnlTop.Controls.Add(this.chkLength);
            this.pnlTop.Controls.Add(this.chkNumber);
            this.pnlTop.Controls.Add(this.chkSymbol);
            this.pnlTop.Location = new System.Drawing.Point(0, 2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(363, 157);
            this.pnlTop.TabIndex = 2;
            // 
            // pnlSymbol
            // 
            this.pnlSymbol.Controls.Add(this.lblSymInstruction);
            this.pnlSymbol.Controls.Add(this.lblSymbol);
            this.pnlSymbol.Controls.Add(this.txtSymbol);
            this.pnlSymbol.Location = new System.Drawing.Point(0, 158);
            this.pnlSymbol.Name = "pnlSymbol";
            this.pnlSymbol.Size = new System.Drawing.Size(363, 46);
            this.pnlSymbol.TabIndex = 4;
            // 
            // lblSymInstruction
            // 
            this.lblSymInstruction.AutoSize = true;
            this.lblSymInstruction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymInstruction.Location = new System.Drawing.Point(90, 27);
            this.lblSymInstruction.Name = "lblSymInstruction";
            this.lblSymInstruction.Size = new System.Drawing.Size(216, 13);
            this.lblSymInstruction.TabIndex = 2;
            this.lblSymInstruction.Text = "**Please separate the symbols with commas.";
            // 
            // lblSymbol
            // 
            this.lblSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbol.Location = new System.Drawing.Point(9, 6);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(61, 30);
            this.lblSymbol.TabIndex = 1;
            this.lblSymbol.Text = "**Valid Symbols:";
            // 
            // txtSymbol
            // 
            this.txtSymbol.Enabled = false;
            this.txtSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymbol.Location = new System.Drawing.Point(76, 3);
            this.txtSymbol.MaxLength = 100;
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(280, 21);
            this.txtSymbol.TabIndex = 0;
            this.txtSymbol.TextChanged += new System.EventHandler(this.Rule_Changed);
            this.txtSymbol.Leave += new System.EventHandler(this.txtSymbol_Leave);
            // 
            // PelmeviaPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 321);
            this.Controls.Add(this.pnlSymbol);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlSave);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PelmeviaPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password Requirement";
            this.Load += new System.EventHandler(this.PelmeviaPassword_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PelmeviaPassword_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLength)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLower)).EndInit();
            this.pnlSave.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlSymbol.ResumeLayout(false);
            this.pnlSymbol.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
