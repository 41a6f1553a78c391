/*
 * A Windows Forms window that converts a typed number between units of one category, with one tab
 * per category read from ConvertData.xml at startup. ReadXMLData fills three parallel lists
 * (category names, units per category, and one flat list of all units in file order). AddListView
 * walks those lists with a running offset to build each tab's input list, output list, text boxes
 * and labels, storing them in arrays indexed by tab. ReCalculate then works only on the currently
 * selected tab and runs after every text edit, selection change, tab switch or accepted options
 * dialog. m_settings, taken from the options dialog, supplies the number format and the saved tab,
 * and is written back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

using System.Collections;


// For xml reading
using System.Xml;
using System.Xml.XPath;


namespace SysaBex
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Number of category elements under the XML root; it sizes every per-tab array and bounds
        /// the saved tab index.
        /// </summary>
        protected int m_nUnitTypesCount;

        /// <summary>
        /// Category names in file order, used as tab names and captions.
        /// </summary>
        protected System.Collections.ArrayList m_TypeNames;
        /// <summary>
        /// Boxed int unit counts per category, parallel to m_TypeNames; AddListView sums them to
        /// find each category's slice of m_UnitsList.
        /// </summary>
        protected System.Collections.ArrayList m_UnitsCount;
        /// <summary>
        /// All Unit objects from every category in one list, in the same order as the XML.
        /// </summary>
        protected System.Collections.ArrayList m_UnitsList;

        /// <summary>
        /// Gate checked by ReCalculate; while false, text and selection events do no converting.
        /// </summary>
        protected bool m_bActivateConvert;

        /// <summary>
        /// Options dialog kept for the form's lifetime, so the same instance and its settings are
        /// reused on every open; disposed in Dispose.
        /// </summary>
        protected Options m_optionsdlg;
        /// <summary>
        /// Same settings object the dialog edits, so changes accepted in the dialog reach
        /// ReCalculate without copying.
        /// </summary>
        protected CSettings m_settings;

        /// <summary>
        /// Output box background after a successful parse.
        /// </summary>
        protected Color outBoxRightColor;
        /// <summary>
        /// Output box background while the input cannot be converted.
        /// </summary>
        protected Color outBoxWrongColor;
        /// <summary>
        /// Background for even-numbered rows (0, 2, 4, and so on) in both lists, giving alternating
        /// row colors.
        /// </summary>
        protected Color listBoxItemColor1;
        protected Color listBoxItemColor2;


        private TabControl tabControl1;

        /// <summary>
        /// Each array below holds one control per category, and index i on every array belongs to
        /// tab i.
        /// </summary>
        private TabPage[] tabPages;

        private ListViewExt[] inpListView;
        private ListViewExt[] outListView;

        private TextBox[] inpTextBox;
        private TextBox[] outTextBox;

        private Label[] inpLabel;
        private Label[] outLabel;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem donationToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem getPROToolStripMenuItem;
        private Button buttonPressMe;
        private System.ComponentModel.Container components;


        public MainForm()
        {
            InitializeComponent();

            outBoxRightColor = SystemColors.Window;
            outBoxWrongColor = Color.LightPink;
            listBoxItemColor1 = Color.AliceBlue;
            listBoxItemColor2 = Color.White;

            m_optionsdlg = new Options();
            m_settings = m_optionsdlg.m_settings;
            // Settings load before the tabs are built so the saved tab index and number format are
            // ready for the first calculation.
            m_settings.Load();

            // AddListView sets each tab's input text before that tab's output box exists, so
            // converting stays off until all tabs are built.
            m_bActivateConvert = false;
            ReadXMLData();
            AddListView();
            m_bActivateConvert = true;

            // Guards against a saved index from a run whose XML had more categories; for example,
            // a saved 7 with only 5 categories keeps tab 0.
            if (m_settings.m_nCurrentTab < m_nUnitTypesCount)
            {
                tabControl1.SelectedIndex = m_settings.m_nCurrentTab;
            }
            // Runs once with converting enabled, so the selected tab shows values even if changing
            // the selected index raised no Selected event.
            ReCalculate();
        }

        /// <summary>
        /// Every keystroke in any tab's input box triggers a full recalculation of the visible tab.
        /// </summary>
        private void inpTextBox_TextChanged(object sender, EventArgs e)
        {
            ReCalculate();
        }

        /// <summary>
        /// Shared by both the input and output lists of every tab.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReCalculate();
        }



        /// <summary>
        /// Parses the XML into the three lists. Each child of the root must be an element with a
        /// name attribute, and each of its children must be an element with name, abbr, lf and cf
        /// attributes. Otherwise the attribute lookup yields null and an exception leaves the
        /// constructor. A missing file or malformed XML also throws from Load.
        /// </summary>
        private void ReadXMLData()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "\\ConvertData.xml";

            m_UnitsList = new System.Collections.ArrayList();
            m_UnitsCount = new System.Collections.ArrayList();
            m_TypeNames = new System.Collections.ArrayList();

            Unit un;

            XmlDocument doc = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(path))
            {
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                reader.XmlResolver = null;
                doc.Load(reader);
            }

            XmlNode rootNode = doc.DocumentElement;


            // A root with no children leaves m_nUnitTypesCount at 0, so no tabs are built.
            if (rootNode.HasChildNodes)
            {
                m_nUnitTypesCount = rootNode.ChildNodes.Count;

                for (int i = 0; i < m_nUnitTypesCount; i++)
                {
                    XmlNode subnode = rootNode.ChildNodes[i];

                    string typeName = subnode.Attributes["name"].Value;

                    // The count is recorded before the units are added, so the counts and the flat
                    // list stay in the same order.
                    m_UnitsCount.Add(subnode.ChildNodes.Count);
                    m_TypeNames.Add(typeName);


                    for (int j = 0; j < subnode.ChildNodes.Count; j++)
                    {
                        un = new Unit();
                        un.type = typeName;   // type of unit 

                        XmlNode subitem = subnode.ChildNodes[j];

                        un.name = subitem.Attributes["name"].Value;

                        un.abbr = subitem.Attributes["abbr"].Value;

                        // attribute <info>
                        XmlAttributeCollection AttColl = subitem.Attributes;
                        // info is optional; it stays empty when the attribute is absent, and
                        // AddListView then shows no info icon.
                        un.info = "";

                        for (int k = 0; k < AttColl.Count; k++)
                        {
                            if (AttColl[k].Name == "info")
                            {
                                un.info = subitem.Attributes["info"].Value;
                                break;
                            }
                        }


                        // Invariant culture makes "0.001" parse the same on every system locale.
                        // lf scales a value into the base unit and cf offsets it, as used in
                        // ReCalculate.
                        un.lf = Double.Parse(subitem.Attributes["lf"].Value, System.Globalization.CultureInfo.InvariantCulture);
                        un.cf = Double.Parse(subitem.Attributes["cf"].Value, System.Globalization.CultureInfo.InvariantCulture);

                        m_UnitsList.Add(un);

                    } // subnode

                } // rootNode

            }

        }


        /// <summary>
        /// Builds every tab's controls from the parsed lists. Item Tags hold the Unit objects that
        /// ReCalculate reads, and the value column (sub-item 2) starts empty until ReCalculate
        /// fills it. Each category must have at least one unit, because Items[0] is selected on
        /// both lists.
        /// </summary>
        private void AddListView()
        {
            
            tabPages = new TabPage[m_nUnitTypesCount];

            inpListView = new ListViewExt[m_nUnitTypesCount];
            outListView = new ListViewExt[m_nUnitTypesCount];

            inpTextBox = new TextBox[m_nUnitTypesCount];
            outTextBox = new TextBox[m_nUnitTypesCount];

            inpLabel = new Label[m_nUnitTypesCount];
            outLabel = new Label[m_nUnitTypesCount];


            // Resources come from the embedded ManualRes set; ImageInfo becomes image 0, the only
            // icon in the list.
            ResourceManager rm = new ResourceManager("SysaBex.ManualRes", System.Reflection.Assembly.GetExecutingAssembly());    
            
            // icons
            ImageList iconList =  new ImageList();
            iconList.Images.Add((Icon)rm.GetObject("ImageInfo"));
                        

            // tool tip
            ToolTip    InfoTipInp = new ToolTip();
            ToolTip    InfoTipOut = new ToolTip();
            // Both tooltips stay up for 31 seconds after a half-second delay. They attach to the
            // whole list view, while per-row text comes from ShowItemToolTips.
            InfoTipInp.AutoPopDelay = 31000;
            InfoTipInp.InitialDelay = 500;
            InfoTipInp.ReshowDelay = 500;
            InfoTipInp.ShowAlways = true;
            InfoTipOut.AutoPopDelay = 31000;
            InfoTipOut.InitialDelay = 500;
            InfoTipOut.ReshowDelay = 500;
            InfoTipOut.ShowAlways = true;

            Unit unit;

            // j is the offset in m_UnitsList where the current category's units start. Example:
            // with counts 3 and 2, tab 0 reads indices 0 to 2 and tab 1 reads 3 to 4.
            int j;
            int EndValue;

            // add tab pages
            j = 0;
            for(int i=0; i<m_nUnitTypesCount; ++i)
            {
                EndValue = (int)m_UnitsCount[i];

                tabPages[i] = new System.Windows.Forms.TabPage();

                tabPages[i].Name = (string)m_TypeNames[i];
                tabPages[i].Text = (string)m_TypeNames[i];
                tabPages[i].TabIndex = i;
                tabPages[i].Location = new System.Drawing.Point(4, 22);
                tabPages[i].Padding = new Padding(3);
                tabPages[i].Size = new System.Drawing.Size(523, 325);

                tabPages[i].UseVisualStyleBackColor = true;
                // Lets each list view stretch to the page height whenever the page resizes.
                tabPages[i].SizeChanged += new System.EventHandler(this.tabPage_SizeChanged);


                tabControl1.Controls.Add(tabPages[i]);



                // add listview
                inpListView[i] = new ListViewExt();

                inpListView[i].Location = new System.Drawing.Point(6, 59);
                inpListView[i].Name = "listView " + Convert.ToString(i);
                inpListView[i].Size = new System.Drawing.Size(320, 261);
                // Tab order offsets of 10, 20, 30 and 40 keep the controls of one tab in the order
                // input list, output list, input box, output box.
                inpListView[i].TabIndex = i + 10;
                inpListView[i].UseCompatibleStateImageBehavior = false;
                inpListView[i].View = View.Details;
                inpListView[i].FullRowSelect = true;
                inpListView[i].GridLines = true;
                inpListView[i].MultiSelect = false;
                inpListView[i].HideSelection = false;
                inpListView[i].HeaderStyle = ColumnHeaderStyle.Nonclickable;
                inpListView[i].ShowItemToolTips = true;
                inpListView[i].SmallImageList = iconList;
                InfoTipInp.SetToolTip(inpListView[i], "InfoInp");


                // column header
                inpListView[i].Columns.Add("Unit");
                inpListView[i].Columns.Add("Abbreviation");
                inpListView[i].Columns.Add("Value");
                inpListView[i].Columns[0].Width = 120;
                inpListView[i].Columns[2].Width = 140;


                for(int n=0; n<(int)m_UnitsCount[i]; ++n)
                {
                    // n + j picks this category's nth unit out of the flat list.
                    unit = (Unit)m_UnitsList[n + j];
 

                    ListViewItem item = new ListViewItem(unit.name);
                    
                    // backgrouund color
                    if(n%2 == 0 ) item.BackColor = listBoxItemColor1;

                    // info
                    item.Tag = unit;

                    item.SubItems.Add(unit.abbr);
                    item.SubItems.Add("");

                    item.ToolTipText = unit.info;

                    // Only units with info text get the icon, which is image 0 in iconList.
                    if(unit.info.Length>0)
                        item.ImageIndex = 0;
                    
                    inpListView[i].Items.Add(item);
                }
                // Selection is set before the handler is attached, so this default does not
                // trigger ReCalculate; by the existing comment converting is also still off.
                inpListView[i].Items[0].Selected = true;
                inpListView[i].Select();
                inpListView[i].SelectedIndexChanged +=new System.EventHandler(this.listView_SelectedIndexChanged);


                // add listview
                outListView[i] = new ListViewExt();

                outListView[i].Location = new System.Drawing.Point(359, 59);
                outListView[i].Name = "listView " + Convert.ToString(i);
                outListView[i].Size = new System.Drawing.Size(320, 261);
                outListView[i].TabIndex = i + 20; 
                outListView[i].UseCompatibleStateImageBehavior = false;
                outListView[i].View = View.Details;
                outListView[i].FullRowSelect = true;
                outListView[i].GridLines = true;
                outListView[i].MultiSelect = false;
                outListView[i].HideSelection = false;
                outListView[i].HeaderStyle = ColumnHeaderStyle.Nonclickable;
                outListView[i].ShowItemToolTips = true;
                outListView[i].SmallImageList = iconList;
                InfoTipOut.SetToolTip(outListView[i], "InfoOut");
                

                // column header
                outListView[i].Columns.Add("Unit");
                outListView[i].Columns.Add("Abbreviation");
                outListView[i].Columns.Add("Value");
                outListView[i].Columns[0].Width = 120;
                outListView[i].Columns[2].Width = 140;

                for (int n = 0; n < (int)m_UnitsCount[i]; ++n)
                {
                    // Same slice of units as the input list, so both lists have identical rows.
                    unit = (Unit)m_UnitsList[n + j];

                    ListViewItem item = new ListViewItem(unit.name);

                    // backgrouund color
                    if (n % 2 == 0) item.BackColor = listBoxItemColor1;


                    // info
                    item.Tag = unit;

                    item.SubItems.Add(unit.abbr);
                    item.SubItems.Add("");

                    item.ToolTipText = unit.info;

                    if (unit.info.Length > 0)
                        item.ImageIndex = 0;

                    outListView[i].Items.Add(item);
                }
                // With the first row selected on both sides, the output initially converts from
                // the first unit to itself.
                outListView[i].Items[0].Selected = true;
                outListView[i].Select();
                outListView[i].SelectedIndexChanged +=new System.EventHandler(this.listView_SelectedIndexChanged);


                // add textbox1
                inpTextBox[i] = new TextBox();
                inpTextBox[i].Location = new System.Drawing.Point(6, 33);
                inpTextBox[i].Name = "textBox1";
                inpTextBox[i].Size = new System.Drawing.Size(320, 20);
                inpTextBox[i].TabIndex = i + 30;

                inpTextBox[i].TextChanged += new System.EventHandler(this.inpTextBox_TextChanged);
                // The handler is already attached, so this fires TextChanged, which does nothing
                // yet because converting is off. Each tab therefore starts with 1 as its input.
                inpTextBox[i].Text = "1";


                outTextBox[i] = new TextBox();
                outTextBox[i].Location = new System.Drawing.Point(359, 33);
                outTextBox[i].Name = "textBox2";
                outTextBox[i].Size = new System.Drawing.Size(320, 20);
                outTextBox[i].TabIndex = i + 40;
                // Read-only because ReCalculate writes the converted value or an error message
                // here.
                outTextBox[i].ReadOnly = true;

              
                // add labels
                inpLabel[i] = new Label();
                inpLabel[i].Location = new System.Drawing.Point(6, 17);
                inpLabel[i].Name = "inpLabel";
                inpLabel[i].Size = new System.Drawing.Size(45, 13);                
                inpLabel[i].Text = "Input:";
                

                outLabel[i] = new Label();
                outLabel[i].Location = new System.Drawing.Point(356, 17);
                outLabel[i].Name = "outLabel";
                outLabel[i].Size = new System.Drawing.Size(45, 13);                
                outLabel[i].Text = "Output:";
                
                

                tabPages[i].Controls.Add(inpListView[i]);
                tabPages[i].Controls.Add(outListView[i]);
                tabPages[i].Controls.Add(inpTextBox[i]);
                tabPages[i].Controls.Add(outTextBox[i]);
                tabPages[i].Controls.Add(inpLabel[i]);
                tabPages[i].Controls.Add(outLabel[i]);

                // Moves the offset past this category so the next tab starts at its first unit.
                j += EndValue;
            }
        }




        /*** calculation ***/
        private void ReCalculate()
        {
            int nTab=tabControl1.SelectedIndex;

            // The format string comes from settings and is applied to every number written below.
            string strNumFormat = m_settings.GetFormat();

            if(nTab>=0)
            {
                if(m_bActivateConvert)
                {

                    try
                    {
                        // Parsing uses invariant culture, so "2.5" is read with a dot on every
                        // locale. Empty or non-numeric text throws FormatException, which is
                        // caught below.
                        double value = double.Parse(inpTextBox[nTab].Text, System.Globalization.CultureInfo.InvariantCulture);

                        ListView.SelectedListViewItemCollection inpSelectedCollection = inpListView[nTab].SelectedItems;
                        ListView.ListViewItemCollection inpCollection = inpListView[nTab].Items;
     
                        ListView.ListViewItemCollection outCollection = outListView[nTab].Items;

                        // The count can be 0 while a click moves the selection, because the list
                        // also raises SelectedIndexChanged for the deselection. In that case no
                        // values change and only the box color is reset.
                        if(inpSelectedCollection.Count==1)
                        {                                                  
                            Unit cs = (Unit)inpSelectedCollection[0].Tag; 

                            // The selected input row just echoes the entered value in the chosen
                            // format.
                            inpSelectedCollection[0].SubItems[2].Text = value.ToString(strNumFormat);


                            // column inp
                            for (int i = 0; i < inpCollection.Count; ++i)
                            {
                                if(inpCollection[i].Selected == false)
                                {
                                    Unit unit = (Unit)inpCollection[i].Tag;
                                    // Converts through the base unit: a value v in unit cs is
                                    // cs.lf*v + cs.cf in base terms, and a base value b is (b -
                                    // unit.cf)/unit.lf in the other unit. Example: with Celsius
                                    // lf=1, cf=273.15 and Fahrenheit lf=5/9, cf=255.372, 100 C
                                    // gives (100 + 273.15 - 255.372)/(5/9), about 212 F. A unit
                                    // whose lf is zero yields Infinity or NaN here, not an
                                    // exception.
                                    double converted = (cs.lf*value + cs.cf - unit.cf)/unit.lf;

                                    inpCollection[i].SubItems[2].Text = converted.ToString(strNumFormat);
                                }
                            }


                            // column out
                            for(int i=0; i<outCollection.Count; ++i)
                            {
                                Unit unit = (Unit)outCollection[i].Tag;

                                double converted = (cs.lf*value + cs.cf - unit.cf)/unit.lf;

                                outCollection[i].SubItems[2].Text = converted.ToString(strNumFormat);

                                // The output box follows whichever output row is selected; with
                                // none selected it keeps its previous text.
                                if(outCollection[i].Selected == true)
                                {
                                    outTextBox[nTab].Text = converted.ToString(strNumFormat);
                                }
                            }

                        } 

                        // A successful pass restores the normal color after an earlier error.
                        outTextBox[nTab].BackColor = outBoxRightColor;
                    }
                    catch (FormatException )
                    {
                        // On any caught error, the list columns keep their last values and only
                        // the output box shows the message in the error color.
                        outTextBox[nTab].Text = "Please enter valid number";
                        outTextBox[nTab].BackColor = outBoxWrongColor;

                    }
                    catch (InvalidCastException )
                    {
                        outTextBox[nTab].Text = "Please enter valid number";
                        outTextBox[nTab].BackColor = outBoxWrongColor;

                    }
                    catch (OverflowException )
                    {
                        outTextBox[nTab].Text = "Please enter valid number";
                        outTextBox[nTab].BackColor = outBoxWrongColor;
                    }
                    catch (System.ArgumentException )
                    {
                        outTextBox[nTab].Text = "Please enter valid number";
                        outTextBox[nTab].BackColor = outBoxWrongColor;
                    }
                        
 
                }
            }
        }




        /// <summary>
        /// Disposes the options dialog created in the constructor and the designer container, and
        /// always runs the base dispose in finally even if one of those throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (m_optionsdlg != null)
                    {
                        m_optionsdlg.Dispose();
                    }
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }


        /// <summary>
        /// Creates the static parts of the window: the tab control, menus and a button. It wires
        /// the Selected, Shown and FormClosed events. The tab pages themselves are added afterwards
        /// by AddListView.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.donationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getPROToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonPressMe = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(12, 27);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(693, 404);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(717, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.O)));
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.optionsToolStripMenuItem.Text = "&Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.donationToolStripMenuItem,
            this.getPROToolStripMenuItem,
            this.toolStripMenuItem1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // donationToolStripMenuItem
            // 
            this.donationToolStripMenuItem.Name = "donationToolStripMenuItem";
            this.donationToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.donationToolStripMenuItem.Text = "&Donation";
            this.donationToolStripMenuItem.Visible = false;
            this.donationToolStripMenuItem.Click += new System.EventHandler(this.donationToolStripMenuItem_Click);
            // 
            // getPROToolStripMenuItem
            // 
            this.getPROToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.getPROToolStripMenuItem.Name = "getPROToolStripMenuItem";
            this.getPROToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.getPROToolStripMenuItem.Text = "Get PRO!";
            this.getPROToolStripMenuItem.Click += new System.EventHandler(this.getPROToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(131, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // buttonPressMe
            // 
            this.buttonPressMe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonPressMe.Location = new System.Drawing.Point(644, 0);
            this.buttonPressMe.Name = "buttonPressMe";
            this.buttonPressMe.Size = new System.Drawing.Size(73, 24);
            this.buttonPressMe.TabIndex = 2;
            this.buttonPressMe.Text = "Press me";
            this.buttonPressMe.UseVisualStyleBackColor = true;
            this.buttonPressMe.Click += new System.EventHandler(this.buttonPressMe_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 443);
            this.Controls.Add(this.buttonPressMe);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Galrilor Unit Converter Basic";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }




        /// <summary>
        /// ShowDialog does not dispose the form when it closes, so the box is disposed explicitly
        /// afterwards.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog(this);
            aboutBox.Dispose();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog edits m_settings directly, so on OK a recalculation applies any new
            // number format to the visible tab.
            if (m_optionsdlg.ShowDialog(this) == DialogResult.OK)
            {
                ReCalculate();
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists settings, including the last selected tab recorded by tabControl_Selected,
            // so the next start reopens it.
            m_settings.Save();
        }


        /// <summary>
        /// Records the newly selected tab and recalculates it, because values are computed only for
        /// the visible tab.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            TabControl temp = (TabControl)sender;
            if (temp != null)
            {
                m_settings.m_nCurrentTab = temp.SelectedIndex;
                ReCalculate();
            }

        }




        /// <summary>
        /// Finds the category index by checking which input list view the resized page contains,
        /// then sets both list views' heights to reach the page bottom while keeping their widths.
        /// Example: a page 325 high with lists at y=59 gives heights of 266. A page not found in
        /// the loop is left unchanged.
        /// </summary>
        private void tabPage_SizeChanged(object sender, EventArgs e)
        {
            int i;
            bool bTabPage = false;

            TabPage temp = (TabPage)sender;
            
            for (i = 0; i < m_nUnitTypesCount; ++i)
            {
                if (temp.Controls.Contains(inpListView[i]))
                {
                    bTabPage = true;
                    break;
                }
            }

            if (bTabPage)
            {
                // input
                ListViewExt tp = inpListView[i];
                
                System.Drawing.Point lp = tp.Location;
                System.Drawing.Size sz = temp.Size;

                int delta = sz.Height - lp.Y;
             
                System.Drawing.Size fsz = tp.Size;
              
                tp.Size = new Size(fsz.Width, delta);

                // output
                ListViewExt tp1 = outListView[i];

                System.Drawing.Point lp1 = tp1.Location;

                int delta1 = sz.Height - lp1.Y;

                System.Drawing.Size fsz1 = tp1.Size;

                tp1.Size = new Size(fsz1.Width, delta1);


            }
        }

        /// <summary>
        /// Reads a string resource from ManualRes and passes it to Process.Start; the designer
        /// hides this menu item.
        /// </summary>
        private void donationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceManager rmanual = new ResourceManager("SysaBex.ManualRes", System.Reflection.Assembly.GetExecutingAssembly());
            string strTemp = (string)rmanual.GetObject("String_DonationLink");
            Process.Start(strTemp); 
        }

        /// <summary>
        /// Same pattern as the donation item, but reads the String_ConverterProLink resource.
        /// </summary>
        private void getPROToolStripMenuItem_Click(object sender, EventArgs e)
        {
                 ResourceManager rmanual = new ResourceManager("SysaBex.ManualRes", System.Reflection.Assembly.GetExecutingAssembly());
                 string strTemp = (string)rmanual.GetObject("String_ConverterProLink");
                 Process.Start(strTemp);
        }

        /// <summary>
        /// Shows the same About box as the Help menu item.
        /// </summary>
        private void buttonPressMe_Click(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog(this);
            aboutBox.Dispose();
        }

        /// <summary>
        /// Runs after the window first appears. When the setting is positive, it shows AdForm
        /// modally and stores 1 or 0 from the dialog's choice. Once 0 is saved on close, later
        /// starts skip the dialog.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            if(m_optionsdlg.m_settings.m_nShowAd>0)
            {
                AdForm dlg = new AdForm();                
                dlg.ShowDialog(this);
                if(dlg.m_bShowAd)
                {
                    m_optionsdlg.m_settings.m_nShowAd = 1;
                }
                else
                {
                    m_optionsdlg.m_settings.m_nShowAd = 0;
                }
                dlg.Dispose();
            }
        }

 

    } // MainForm

} // ns
