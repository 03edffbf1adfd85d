using System;
using System.Windows.Forms;
// begin oojni imports MyEmeddedFrame
using ObjectOrientedJNI;


// end oojni imports MyEmeddedFrame

namespace ObjectOrientedJNI_CS
{
  /// <summary>
  /// Das ist der Konstruktor vom FrameWindow und darstellen des MyEmeddedFrame in einem eigenen Dialog - Definition
  /// </summary>
  public class MyEmeddedFrame : EmbeddedFrame
  {
    public MyEmeddedFrame(JObject o) : base(o) {
    }

    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Fügt dem Frame seine Steuerelemente hinzu.
    /// </summary>
    protected override void addComponents()
    {
      // The text box is added before the button, so the button takes the bottom strip first and
      // the text box fills what is left.
      InitializeComponent();
    }

    private void secondButton_Click(object sender, EventArgs e)
    {
      // The message box is modal, so this handler returns only after OK is pressed.
      MessageBox.Show("You clicked \".NET Button\"", ".NET Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk)
        ;
    }

    /// <summary>
    /// Alle verwendeten Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      // Managed parts are released only on an explicit Dispose, not when called from the
      // finalizer.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // This always runs, so the base class releases its own resources and the child controls in
      // both cases.
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt dieser Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.secondButton = new System.Windows.Forms.Button();
      this.richTextBox1 = new System.Windows.Forms.RichTextBox();
      this.SuspendLayout();
      // 
      // secondButton
      // 
      this.secondButton.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.secondButton.Location = new System.Drawing.Point(0, 127);
      this.secondButton.Name = "secondButton";
      this.secondButton.Size = new System.Drawing.Size(150, 23);
      this.secondButton.TabIndex = 0;
      this.secondButton.Text = ".NET &Button";
      this.secondButton.UseVisualStyleBackColor = true;
      this.secondButton.Click += new System.EventHandler(this.secondButton_Click);
      // 
      // richTextBox1
      // 
      this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.richTextBox1.Location = new System.Drawing.Point(0, 0);
      this.richTextBox1.Name = "richTextBox1";
      this.richTextBox1.Size = new System.Drawing.Size(150, 127);
      this.richTextBox1.TabIndex = 1;
      this.richTextBox1.Text = "";
      // 
      // MyEmeddedFrame
      // 
      this.Controls.Add(this.richTextBox1);
      this.Controls.Add(this.secondButton);
      this.Name = "MyEmeddedFrame";
      this.ResumeLayout(false);  	
    }

    #endregion

    private Button secondButton;
    private RichTextBox richTextBox1;
  }
}
