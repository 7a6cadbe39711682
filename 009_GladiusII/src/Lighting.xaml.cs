/*
 * Shows and edits the lighting effect of three device areas: logo, scroll wheel and base.
 * LoadEffectSettings reads the stored state from Protocol into the cached m_effectInfo. Setting
 * the sync box and the effect list then runs handlers that copy one area's values into a single
 * shared set of panels, brightness and direction radios and RGB number boxes. Edits only enable
 * Save; nothing reaches the device until SetEffect, on the Save click, turns the controls into one
 * Protocol.SetEffct call followed by SaveProfile and a fresh read of m_effectInfo. The list
 * position of an effect and the code the device stores differ for two effects: list 3 (Reactive)
 * is code 4 and list 4 (Wave) is code 3, so both the load and the save paths translate between the
 * two.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Management;
using Microsoft.Win32;
using StrixImpact;

namespace GladiusII
{
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Sends a text line to an attached debugger through the Win32 API. Most catch blocks in
        /// this class report their exception here and then carry on, so failures show up only in
        /// debug output. SetEffect's catch also rethrows.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Effect names in list order. Each name is also the lookup key for its translated label.
        /// Position here is the LvEffect index, not the device effect code: Reactive is at index 3
        /// but is written as code 4, and Wave is at index 4 but is written as code 3.
        /// </summary>
        public static string[] EFFECT =  { "Static", "Breathing", "Color Cycle", "Reactive", "Wave", "Comet"};

        /// <summary>
        /// Placeholder labels. CreateAreaEffect replaces all three with the TextBlocks found inside
        /// the area check boxes' templates, so text set on these objects before that call is not
        /// what the user sees.
        /// </summary>
        public TextBlock TbAreaBase = new TextBlock();
        public TextBlock TbAreaScroll = new TextBlock();
        public TextBlock TbAreaLogo = new TextBlock();

        //UI    
        private bool m_bUsingStaticColorPicker = false;
        /// <summary>
        /// Like the static flag above it, each of these is true only while that effect's colour
        /// picker is writing R, G and B into the number boxes. The matching TextChanged handler
        /// then returns right after enabling Save, so picker output is neither checked against the
        /// triangle nor stored as the last good colour.
        /// </summary>
        private bool m_bUsingBreathingColorPicker = false;
        private bool m_bUsingCometColorPicker = false;
        private bool m_bUsingReactiveColorPicker = false;

        /// <summary>
        /// Last colour for each effect that passed both the negative-value check and the triangle
        /// check in its TextChanged handler; a rejected entry is rolled back to these three values.
        /// All start at 0,0,0, and only the four TextChanged handlers write them, each one only
        /// after a triple passes both checks.
        /// </summary>
        private int m_iLastStaticColorR = 0;
        private int m_iLastStaticColorG = 0;
        private int m_iLastStaticColorB = 0;
        private int m_iLastBreathingColorR = 0;
        private int m_iLastBreathingColorG = 0;
        private int m_iLastBreathingColorB = 0;
        private int m_iLastCometColorR = 0;
        private int m_iLastCometColorG = 0;
        private int m_iLastCometColorB = 0;
        private int m_iLastReactiveColorR = 0;
        private int m_iLastReactiveColorG = 0;
        private int m_iLastReactiveColorB = 0;
        private bool m_bProcessingEffect = false;

        private bool m_bLoadDefault = false;

        /// <summary>
        /// Cached copy of the device state from Protocol.GetEffectInfo. It is null until
        /// LoadEffectSettings first runs, and the three area loaders return early while it is null.
        /// Every write path reloads it afterwards, so later displays, CheckSync and the Wave/Comet
        /// step in SetEffect all see what was last stored.
        /// </summary>
        private EffectInfo m_effectInfo = null;
        private static Lighting m_instance = null;
        /// <summary>
        /// Returns the shared instance and creates one only when none exists yet. The constructor
        /// also stores itself in m_instance, so the most recently built control replaces any
        /// earlier one. Calls to getInstance() made inside the constructor therefore already return
        /// the control being built.
        /// </summary>
        public static Lighting getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Lighting();
            }
            return m_instance;
        }
        /// <summary>
        /// Builds the control, hooks the reload on becoming visible, wires the RGB boxes and the
        /// area labels, then sets the starting state. That state is: logo area checked, every
        /// effect at its 100% brightness radio, clockwise for Wave and Comet, a fixed Comet colour,
        /// sync on, and the Wave and Comet list entries enabled. The effect list must already hold
        /// entries at positions 4 and 5 here. Any exception is only logged, so the control can be
        /// left with part of these defaults applied.
        /// </summary>
        public Lighting()
        {
            try
            {
                InitializeComponent();

                // Every time the control is shown it reads the device state again. Values that
                // were edited but not saved are replaced by the stored ones when the page is left
                // and opened again.
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);      
                // Must be set before the steps below, because they reach this control through
                // getInstance() and would otherwise get, or create, a different instance.
                m_instance = this;
                CreateColorNumUpDown();
                CreateAreaEffect();

                CkLogoArea.IsChecked = true;
                RBtnStaticBrightness_100.IsChecked = true;
                RBtnBreathingBrightness_100.IsChecked = true;
                RBtnColorCycleBrightness_100.IsChecked = true;
                RBtnReactiveBrightness_100.IsChecked = true;
                RBtnWaveBrightness_100.IsChecked = true;
                RBtnCometBrightness_100.IsChecked = true;
                RBtnWaveClockwise.IsChecked = true;
                RBtnCometClockwise.IsChecked = true;
                RBtnCometColor.IsChecked = true;
                CkSync.IsChecked = true;
                // Positions 4 and 5 are Wave and Comet. They can be picked only while sync is on,
                // so they start enabled here to match the sync box just checked.
                ListViewItem Item = (ListViewItem)getInstance().LvEffect.Items[4];
                Item.IsEnabled = true;
                Item = (ListViewItem)getInstance().LvEffect.Items[5];
                Item.IsEnabled = true;
            }
            catch (Exception e)
            {
                OutputDebugString("[GladiusII][Lighting] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Makes the three area check boxes build their templates so the named TextBlocks inside
        /// them can be found, stores those in the public fields and fills them with translated
        /// labels. ApplyTemplate must run first: until a template has been applied,
        /// Template.FindName has no generated elements to search.
        /// </summary>
        public void CreateAreaEffect()
        {
            //[*]TextBlock
            CkBaseArea.ApplyTemplate();
            CkLogoArea.ApplyTemplate();
            CkWheelArea.ApplyTemplate();
            TbAreaBase = CkBaseArea.Template.FindName("TbAreaBase", CkBaseArea) as TextBlock;
            TbAreaScroll = CkWheelArea.Template.FindName("TbAreaScroll", CkWheelArea) as TextBlock;
            TbAreaLogo = CkLogoArea.Template.FindName("TbAreaLogo", CkLogoArea) as TextBlock;  
            // Text is looked up with the current MainPage.LANGUAGE_CODE. Calling this method again
            // after a language change therefore relabels the three areas.
            TbAreaBase.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Base");
            TbAreaScroll.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Scroll Wheel");
            TbAreaLogo.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Logo");
        }

        /// <summary>
        /// On the first call, adds one list item per EFFECT entry. On later calls it only rewrites
        /// each existing item's Content with the current translation. Rewriting in place keeps the
        /// items themselves, so their IsEnabled state (Wave and Comet follow sync) and the current
        /// selection survive a language switch.
        /// </summary>
        public void CreateEffectList()
        {
            try
            {
                // An empty list means this is the first fill. Otherwise the items are expected to
                // be the six added earlier, in EFFECT order, because the loop below indexes them
                // by EFFECT position.
                if (LvEffect.Items.Count <= 0)
                {
                    for (int iIndex = 0; iIndex < EFFECT.Length; iIndex++)
                    {
                        LvEffect.Items.Add(new ListViewItem() { Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, EFFECT[iIndex]) });
                    }
                }
                else
                {
                    for (int iIndex = 0; iIndex < EFFECT.Length; iIndex++)
                    {
                        ListViewItem Item = LvEffect.Items[iIndex] as ListViewItem;
                        Item.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, EFFECT[iIndex]);
                    }
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[GladiusII][Lighting][CreateEffectList] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Gives every R, G and B number box its channel name. It subscribes TextChanged only for
        /// the four effects whose colour the user edits: Static, Breathing, Comet and Reactive. The
        /// Color Cycle and Wave boxes only get names: SetEffect sends a fixed colour per profile
        /// for those two effects and never reads their boxes.
        /// </summary>
        private void CreateColorNumUpDown()
        {
            try
            {
                //[*] Static UpDown
                UcStaticColorR.setColorName("R");
                UcStaticColorG.setColorName("G");
                UcStaticColorB.setColorName("B");
                // All three boxes of an effect share one handler, because the handler tests the
                // whole RGB triple against the picker triangle and not just the box that changed.
                UcStaticColorR.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);
                UcStaticColorG.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);
                UcStaticColorB.TbColor.TextChanged += new TextChangedEventHandler(StaticColorNumUpDown_TextChanged);

                //[*] Breathing UpDown
                UcBreathingColorR.setColorName("R");
                UcBreathingColorG.setColorName("G");
                UcBreathingColorB.setColorName("B");
                UcBreathingColorR.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
                UcBreathingColorG.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
                UcBreathingColorB.TbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);

                //[*] Color Cycle UpDown
                UcColorCycleColorR.setColorName("R");
                UcColorCycleColorG.setColorName("G");
                UcColorCycleColorB.setColorName("B");

                //[*] Wave UpDown
                UcWaveColorR.setColorName("R");
                UcWaveColorG.setColorName("G");
                UcWaveColorB.setColorName("B");

                //[*]  Comet UpDown
                UcCometColorR.setColorName("R");
                UcCometColorG.setColorName("G");
                UcCometColorB.setColorName("B");
                UcCometColorR.TbColor.TextChanged += new TextChangedEventHandler(CometColorNumUpDown_TextChanged);
                UcCometColorG.TbColor.TextChanged += new TextChangedEventHandler(CometColorNumUpDown_TextChanged);
                UcCometColorB.TbColor.TextChanged += new TextChangedEventHandler(CometColorNumUpDown_TextChanged);

                // [*]  Reactive UpDown
                UcReactiveColorR.setColorName("R");
                UcReactiveColorG.setColorName("G");
                UcReactiveColorB.setColorName("B");
                UcReactiveColorR.TbColor.TextChanged += new TextChangedEventHandler (ReactiveColorNumUpDown_TextChanged);
                UcReactiveColorG.TbColor.TextChanged += new TextChangedEventHandler (ReactiveColorNumUpDown_TextChanged);
                UcReactiveColorB.TbColor.TextChanged += new TextChangedEventHandler (ReactiveColorNumUpDown_TextChanged);
            }
            catch (Exception e)
            {
                OutputDebugString("[GladiusII][Lighting][CreateColorNumUpDown] Exception: " + e.Message.ToString());                
            }
        }

        /// <summary>
        /// Applies the current language to the headings and buttons, then lets the two builders
        /// relabel the area check boxes and the effect list. Both builders read
        /// MainPage.LANGUAGE_CODE at the time they are called.
        /// </summary>
        public void LoadMultiLanguages()
        {
            TbEffects.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "EFFECTS");
            TbSync.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Sync all areas");
            TbBrightness.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "BRIGHTNESS");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            RBtnCometRandom.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Random");
            RBtnCometColor.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Color");

            CreateAreaEffect();
            CreateEffectList();
        }

        /// <summary>
        /// When the control becomes visible, loads the stored effect into the controls. Save is
        /// then disabled here as well as at the end of LoadEffectSettings, so it also ends up off
        /// when that load stopped early after a logged exception. Becoming hidden does nothing.
        /// </summary>
        private void _IsVisibleChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    LoadEffectSettings();
                    BtnSave.IsEnabled = false;
                    m_bLoadDefault = false;
                }
            }
            catch (Exception e1)
            {
                OutputDebugString("[GladiusII][Lighting_VisibleChanged] Exception: " + e1.Message.ToString());
            }
        }        

        /// <summary>
        /// Handles the Default and Save buttons. Default only resets the controls and writes
        /// nothing to the device, then leaves Save enabled so those defaults can be stored. Save
        /// writes through SetEffect and then disables itself. SetEffect rethrows its errors, so
        /// when a write fails the catch here logs it, the disabling line is skipped and Save stays
        /// enabled for another try.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == BtnDefault)
                {
                    lock (new object()) { LoadDefaultUI(); }
                    BtnSave.IsEnabled = true;
                }
                else if (sender == BtnSave)
                {
                    lock (new object()) { SetEffect(); }
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][Button_Click] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The red, green and blue preset buttons of each editable effect write a full triple into
        /// that effect's boxes. The R box's bDoNotTriggerTextChange flag is held across all three
        /// writes. While it is set, the TextChanged handlers leave an out-of-triangle triple as it
        /// is instead of restoring the last good colour. A half-written triple, such as the new red
        /// 255 beside the old green 255, is therefore not rolled back before the remaining boxes
        /// are written.
        /// </summary>
        private void ColorButton_Click (object sender, EventArgs e)
        {
            // Static [R, G, B] Color Buttons
            if (sender == BtnStaticRed)
            {
                UcStaticColorR.bDoNotTriggerTextChange = true;
                UcStaticColorR.setValue(255);
                UcStaticColorG.setValue(0);
                UcStaticColorB.setValue(0);
                UcStaticColorR.bDoNotTriggerTextChange = false;
                return;
            }

            if (sender == BtnStaticGreen)
            {
                UcStaticColorR.bDoNotTriggerTextChange = true;
                UcStaticColorR.setValue(0);
                UcStaticColorG.setValue(255);
                UcStaticColorB.setValue(0);
                UcStaticColorR.bDoNotTriggerTextChange = false;
                return;
            }

            if (sender == BtnStaticBlue)
            {
                UcStaticColorR.bDoNotTriggerTextChange = true;
                UcStaticColorR.setValue(0);
                UcStaticColorG.setValue(0);
                UcStaticColorB.setValue(255);
                UcStaticColorR.bDoNotTriggerTextChange = false;
            }

            // Breathing [R, G, B] Color Buttons
            if (sender == BtnBreathingRed)
            {
                UcBreathingColorR.bDoNotTriggerTextChange = true;
                UcBreathingColorR.setValue(255);
                UcBreathingColorG.setValue(0);
                UcBreathingColorB.setValue(0);
                UcBreathingColorR.bDoNotTriggerTextChange = false;
                return;
            }

            if (sender == BtnBreathingGreen)
            {
                UcBreathingColorR.bDoNotTriggerTextChange = true;
                UcBreathingColorR.setValue(0);
                UcBreathingColorG.setValue(255);
                UcBreathingColorB.setValue(0);
                UcBreathingColorR.bDoNotTriggerTextChange = false;
                return;
            }

            if (sender == BtnBreathingBlue)
            {
                UcBreathingColorR.bDoNotTriggerTextChange = true;
                UcBreathingColorR.setValue(0);
                UcBreathingColorG.setValue(0);
                UcBreathingColorB.setValue(255);
                UcBreathingColorR.bDoNotTriggerTextChange = false;
            }

            // Comet [R, G, B] Color Buttons
            if (sender == BtnCometRed)
            {
                UcCometColorR.bDoNotTriggerTextChange = true;
                UcCometColorR.setValue(255);
                UcCometColorG.setValue(0);
                UcCometColorB.setValue(0);
                UcCometColorR.bDoNotTriggerTextChange = false;
                return;
            }

            if (sender == BtnCometGreen)
            {
                UcCometColorR.bDoNotTriggerTextChange = true;
                UcCometColorR.setValue(0);
                UcCometColorG.setValue(255);
                UcCometColorB.setValue(0);
                UcCometColorR.bDoNotTriggerTextChange = false;
                return;
            }

            if (sender == BtnCometBlue)
            {
                UcCometColorR.bDoNotTriggerTextChange = true;
                UcCometColorR.setValue(0);
                UcCometColorG.setValue(0);
                UcCometColorB.setValue(255);
                UcCometColorR.bDoNotTriggerTextChange = false;
            }

            // Reactive [R, G, B] Color Buttons
            if (sender == BtnReactiveRed)
            {
                UcReactiveColorR.bDoNotTriggerTextChange = true;
                UcReactiveColorR.setValue(255);
                UcReactiveColorG.setValue(0);
                UcReactiveColorB.setValue(0);
                UcReactiveColorR.bDoNotTriggerTextChange = false;
                return;
            }

            if (sender == BtnReactiveGreen)
            {
                UcReactiveColorR.bDoNotTriggerTextChange = true;
                UcReactiveColorR.setValue(0);
                UcReactiveColorG.setValue(255);
                UcReactiveColorB.setValue(0);
                UcReactiveColorR.bDoNotTriggerTextChange = false;
                return;
            }

            if (sender == BtnReactiveBlue)
            {
                UcReactiveColorR.bDoNotTriggerTextChange = true;
                UcReactiveColorR.setValue(0);
                UcReactiveColorG.setValue(0);
                UcReactiveColorB.setValue(255);
                UcReactiveColorR.bDoNotTriggerTextChange = false;
                return;
            }
        }

        /// <summary>
        /// Handles the sync box in both directions. Turning sync on checks and locks all three area
        /// boxes, then loads the stored logo, wheel and base settings in that order. All three
        /// loaders write the same shared controls, so the base area's values are the ones left on
        /// screen. Turning sync off keeps only the logo area checked, unlocks the boxes and
        /// disables Wave and Comet.
        /// </summary>
        private void Sync_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any change to the sync box counts as an edit, even one made by
                // LoadEffectSettings; that method disables Save again as its last step.
                BtnSave.IsEnabled = true;

                if (sender == CkSync)
                {
                    if (CkSync.IsChecked == true)
                    {
                        CkLogoArea.IsChecked = true;
                        CkBaseArea.IsChecked = true;
                        CkWheelArea.IsChecked = true;
                        CkLogoArea.IsEnabled = false;
                        CkBaseArea.IsEnabled = false;
                        CkWheelArea.IsEnabled = false;
                        LoadEffectSettings_Logo();
                        LoadEffectSettings_Wheel();
                        LoadEffectSettings_Base();

                        ListViewItem Item = (ListViewItem)getInstance().LvEffect.Items[4];
                        Item.IsEnabled = true;
                        Item = (ListViewItem)getInstance().LvEffect.Items[5];
                        Item.IsEnabled = true;
                    }
                    else
                    {
                        // With sync off, only the logo area is checked. That matches the area code
                        // 0 that SetEffect sends when sync is off and the logo box is checked.
                        CkLogoArea.IsChecked = true;
                        CkBaseArea.IsChecked = false;
                        CkWheelArea.IsChecked = false;
                        CkLogoArea.IsEnabled = true;
                        CkBaseArea.IsEnabled = true;
                        CkWheelArea.IsEnabled = true;

                        ListViewItem Item = (ListViewItem)getInstance().LvEffect.Items[4];
                        Item.IsEnabled = false;
                        Item = (ListViewItem)getInstance().LvEffect.Items[5];
                        Item.IsEnabled = false;

                        // A Wave or Comet selection cannot stay once those two are disabled, so it
                        // moves to Breathing at list index 1. The selection handler then shows the
                        // Breathing panel for the logo area.
                        if (LvEffect.SelectedIndex >= 4)
                        {
                            LvEffect.SelectedIndex = 1; //Breathing
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][Sync_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// With sync off, makes the three area boxes act like a radio group: checking one clears
        /// the other two and loads that area's stored settings into the shared controls. Unchecking
        /// a box does nothing here, so all three can end up clear; SetEffect then keeps its
        /// starting area code 0, the logo. With sync on, the method changes nothing beyond enabling
        /// Save.
        /// </summary>
        private void AreaEffect_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;

                if (CkSync.IsChecked == false)
                {
                    if (sender == CkLogoArea)
                    {
                        if (CkLogoArea.IsChecked == true)
                        {
                            CkWheelArea.IsChecked = false;
                            CkBaseArea.IsChecked = false;
                            LoadEffectSettings_Logo();
                        }
                    }
                    else if (sender == CkWheelArea)
                    {
                        if (CkWheelArea.IsChecked == true)
                        {
                            CkLogoArea.IsChecked = false;
                            CkBaseArea.IsChecked = false;
                            LoadEffectSettings_Wheel();
                        }
                    }
                    else if (sender == CkBaseArea)
                    {
                        if (CkBaseArea.IsChecked == true)
                        {
                            CkLogoArea.IsChecked = false;
                            CkWheelArea.IsChecked = false;
                            LoadEffectSettings_Base();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][AreaEffect_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the stored settings of each checked area, in the order logo, wheel, base, so the
        /// last checked one sets the final values. It then shows only the panel of the selected
        /// effect. The reload discards unsaved colour edits: the stored colour, or the profile
        /// default, is written into all four editable colour sets. The brightness radios of the
        /// stored effect are reset as well.
        /// </summary>
        private void Effect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (CkLogoArea.IsChecked == true) { LoadEffectSettings_Logo(); }
                if (CkWheelArea.IsChecked == true) { LoadEffectSettings_Wheel(); }
                if (CkBaseArea.IsChecked == true) { LoadEffectSettings_Base(); }
                // All six panels are hidden first, so after the checks below exactly one panel is
                // visible, or none for a selection outside 0..5. LoadEffectSettings briefly sets
                // the selection to -1, which leaves all panels hidden.
                CvStatic.Visibility = Visibility.Hidden;
                CvBreathing.Visibility = Visibility.Hidden;
                CvColorCycle.Visibility = Visibility.Hidden;
                CvReactive.Visibility = Visibility.Hidden;
                CvWave.Visibility = Visibility.Hidden;
                CvComet.Visibility = Visibility.Hidden;

                if (LvEffect.SelectedIndex == 0)
                {
                    CvStatic.Visibility = Visibility.Visible ;
                }
                else if (LvEffect.SelectedIndex == 1)
                {
                    CvBreathing.Visibility = Visibility.Visible;
                }
                else if (LvEffect.SelectedIndex == 2)
                {
                    CvColorCycle.Visibility = Visibility.Visible;
                }
                else if (LvEffect.SelectedIndex == 3)
                {
                    CvReactive.Visibility = Visibility.Visible;
                }
                else if (LvEffect.SelectedIndex == 4)
                {
                    CvWave.Visibility = Visibility.Visible;
                }
                else if (LvEffect.SelectedIndex == 5)
                {
                    CvComet.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][Effect_SelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Copies the logo area's stored state into the shared controls. The switch is on the
        /// device effect code, so case 3 sets the Wave radios and case 4 the Reactive radios.
        /// Brightness steps 0..4 pick the 0, 25, 50, 75 or 100 radio of that effect's panel; any
        /// other value leaves the radios as they were. Direction is restored only for Wave and
        /// Comet, from iDirection: 0 is clockwise and any other value counterclockwise.
        /// </summary>
        private void LoadEffectSettings_Logo()
        {
            try
            {
                if (m_effectInfo == null) { return; }

                // Example: a stored logo code 3 with brightness 2 and direction 1 checks
                // RBtnWaveBrightness_50 and RBtnWaveCounterclockwise. The Wave panel itself
                // becomes visible only through the list selection, which LoadEffectSettings sets
                // from the same code.
                switch (m_effectInfo.iLogoEffectIndex)
                {
                    case 0:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnStaticBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnStaticBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnStaticBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnStaticBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnStaticBrightness_100.IsChecked = true;
                        }
                        break;
                    case 1:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnBreathingBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnBreathingBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnBreathingBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnBreathingBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnBreathingBrightness_100.IsChecked = true;
                        }
                        break;
                    case 2:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        }
                        break;
                    case 4:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnReactiveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnReactiveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnReactiveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnReactiveBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnReactiveBrightness_100.IsChecked = true;
                        }
                        break;
                    case 3:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnWaveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnWaveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnWaveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnWaveBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnWaveBrightness_100.IsChecked = true;
                        }
                        
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnWaveClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnWaveCounterclockwise.IsChecked = true;
                        }
                        break;
                    case 5:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnCometBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnCometBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnCometBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnCometBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnCometBrightness_100.IsChecked = true;
                        }
                        
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnCometClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnCometCounterclockwise.IsChecked = true;
                        }
                        break;
                }

                // The comet random-or-colour choice is restored after the switch, whatever effect
                // is stored. The CometColor_Checked handler shows or hides the mask image to
                // match.
                if (m_effectInfo.bRandom)
                {
                    RBtnCometRandom.IsChecked = true;
                }
                else
                {
                    RBtnCometColor.IsChecked = true;
                }

                // A stored colour of 0,0,0 counts as not set, and the current profile's default is
                // shown instead. Any other colour goes into all four editable colour sets (Static,
                // Breathing, Reactive, Comet), not only the stored effect's set, so moving to
                // another effect before saving starts from the same colour. Example: stored
                // 0,128,255 fills every set with 0,128,255; stored 0,0,0 with profile 2 selected
                // fills every set with 0,0,255.
                if (m_effectInfo.iLogoColorR != 0 || m_effectInfo.iLogoColorG != 0 || m_effectInfo.iLogoColorB != 0)
                {
                    UcStaticColorR.bDoNotTriggerTextChange = true;
                    UcStaticColorR.setValue(m_effectInfo.iLogoColorR);
                    UcStaticColorG.setValue(m_effectInfo.iLogoColorG);
                    UcStaticColorB.setValue(m_effectInfo.iLogoColorB);
                    UcStaticColorR.bDoNotTriggerTextChange = false;

                    UcBreathingColorR.bDoNotTriggerTextChange = true;
                    UcBreathingColorR.setValue(m_effectInfo.iLogoColorR);
                    UcBreathingColorG.setValue(m_effectInfo.iLogoColorG);
                    UcBreathingColorB.setValue(m_effectInfo.iLogoColorB);
                    UcBreathingColorR.bDoNotTriggerTextChange = false;

                    UcReactiveColorR.bDoNotTriggerTextChange = true;
                    UcReactiveColorR.setValue(m_effectInfo.iLogoColorR);
                    UcReactiveColorG.setValue(m_effectInfo.iLogoColorG);
                    UcReactiveColorB.setValue(m_effectInfo.iLogoColorB);
                    UcReactiveColorR.bDoNotTriggerTextChange = false;

                    UcCometColorR.bDoNotTriggerTextChange = true;
                    UcCometColorR.setValue(m_effectInfo.iLogoColorR);
                    UcCometColorG.setValue(m_effectInfo.iLogoColorG);
                    UcCometColorB.setValue(m_effectInfo.iLogoColorB);
                    UcCometColorR.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // Default colour per profile list index: 0 gives 255,0,0, 1 gives 255,0,255, 2
                    // gives 0,0,255. Any other index leaves the boxes unchanged. LoadDefaultUI and
                    // the Color Cycle and Wave branches of SetEffect use the same three triples.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        case 0: //GladiusII_BR
                            UcStaticColorR.bDoNotTriggerTextChange = true;
                            UcStaticColorR.setValue(255);
                            UcStaticColorG.setValue(0);
                            UcStaticColorB.setValue(0);
                            UcStaticColorR.bDoNotTriggerTextChange = false;

                            UcBreathingColorR.bDoNotTriggerTextChange = true;
                            UcBreathingColorR.setValue(255);
                            UcBreathingColorG.setValue(0);
                            UcBreathingColorB.setValue(0);
                            UcBreathingColorR.bDoNotTriggerTextChange = false;

                            UcReactiveColorR.bDoNotTriggerTextChange = true;
                            UcReactiveColorR.setValue(255);
                            UcReactiveColorG.setValue(0);
                            UcReactiveColorB.setValue(0);
                            UcReactiveColorR.bDoNotTriggerTextChange = false;

                            UcCometColorR.bDoNotTriggerTextChange = true;
                            UcCometColorR.setValue(255);
                            UcCometColorG.setValue(0);
                            UcCometColorB.setValue(0);
                            UcCometColorR.bDoNotTriggerTextChange = false;
                            break;
                        case 1: //GladiusII_PINK
                            UcStaticColorR.bDoNotTriggerTextChange = true;
                            UcStaticColorR.setValue(255);
                            UcStaticColorG.setValue(0);
                            UcStaticColorB.setValue(255);
                            UcStaticColorR.bDoNotTriggerTextChange = false;

                            UcBreathingColorR.bDoNotTriggerTextChange = true;
                            UcBreathingColorR.setValue(255);
                            UcBreathingColorG.setValue(0);
                            UcBreathingColorB.setValue(255);
                            UcBreathingColorR.bDoNotTriggerTextChange = false;

                            UcReactiveColorR.bDoNotTriggerTextChange = true;
                            UcReactiveColorR.setValue(255);
                            UcReactiveColorG.setValue(0);
                            UcReactiveColorB.setValue(255);
                            UcReactiveColorR.bDoNotTriggerTextChange = false;

                            UcCometColorR.bDoNotTriggerTextChange = true;
                            UcCometColorR.setValue(255);
                            UcCometColorG.setValue(0);
                            UcCometColorB.setValue(255);
                            UcCometColorR.bDoNotTriggerTextChange = false;
                            break;
                        case 2: //GladiusII_FPS
                            UcStaticColorR.bDoNotTriggerTextChange = true;
                            UcStaticColorR.setValue(0);
                            UcStaticColorG.setValue(0);
                            UcStaticColorB.setValue(255);
                            UcStaticColorR.bDoNotTriggerTextChange = false;

                            UcBreathingColorR.bDoNotTriggerTextChange = true;
                            UcBreathingColorR.setValue(0);
                            UcBreathingColorG.setValue(0);
                            UcBreathingColorB.setValue(255);
                            UcBreathingColorR.bDoNotTriggerTextChange = false;

                            UcReactiveColorR.bDoNotTriggerTextChange = true;
                            UcReactiveColorR.setValue(0);
                            UcReactiveColorG.setValue(0);
                            UcReactiveColorB.setValue(255);
                            UcReactiveColorR.bDoNotTriggerTextChange = false;

                            UcCometColorR.bDoNotTriggerTextChange = true;
                            UcCometColorR.setValue(0);
                            UcCometColorG.setValue(0);
                            UcCometColorB.setValue(255);
                            UcCometColorR.bDoNotTriggerTextChange = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][LoadEffectSettings_Logo] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Does for the scroll wheel what the logo loader does for the logo, driven by the wheel's
        /// effect code and colour. The brightness radios, the direction and the comet random choice
        /// come from iLogoBrightness, iDirection and bRandom, the same fields the logo and base
        /// loaders read. As with the logo, device code 3 maps to the Wave radios and code 4 to the
        /// Reactive radios.
        /// </summary>
        private void LoadEffectSettings_Wheel()
        {
            try
            {
                if (m_effectInfo == null) { return; }


                // Example: a wheel code of 4 with iLogoBrightness 1 checks
                // RBtnReactiveBrightness_25. A wheel code of 0 with iLogoBrightness 4 checks
                // RBtnStaticBrightness_100.
                switch (m_effectInfo.iMouseWheelEffectIndex)
                {
                    case 0:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnStaticBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnStaticBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                                RBtnStaticBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnStaticBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnStaticBrightness_100.IsChecked = true;
                        }
                        break;
                    case 1:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnBreathingBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnBreathingBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnBreathingBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnBreathingBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnBreathingBrightness_100.IsChecked = true;
                        }
                        break;
                    case 2:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        }
                        break;
                    case 4:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnReactiveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnReactiveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnReactiveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnReactiveBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnReactiveBrightness_100.IsChecked = true;
                        }
                        break;
                    case 3:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnWaveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnWaveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnWaveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnWaveBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnWaveBrightness_100.IsChecked = true;
                        }
                        
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnWaveClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnWaveCounterclockwise.IsChecked = true;
                        }
                        break;
                    case 5:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnCometBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnCometBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnCometBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnCometBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnCometBrightness_100.IsChecked = true;
                        }
                        
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnCometClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnCometCounterclockwise.IsChecked = true;
                        }
                        break;
                }

                if (m_effectInfo.bRandom)
                {
                    RBtnCometRandom.IsChecked = true;
                }
                else
                {
                    RBtnCometColor.IsChecked = true;
                }

                // The wheel's own stored colour is tested here. When it is 0,0,0, the current
                // profile's default is written into the four colour sets, as for the logo.
                if (m_effectInfo.iMouseWheelColorR != 0 || m_effectInfo.iMouseWheelColorG != 0 || m_effectInfo.iMouseWheelColorB != 0)
                {
                    UcStaticColorR.bDoNotTriggerTextChange = true;
                    UcStaticColorR.setValue(m_effectInfo.iMouseWheelColorR);
                    UcStaticColorG.setValue(m_effectInfo.iMouseWheelColorG);
                    UcStaticColorB.setValue(m_effectInfo.iMouseWheelColorB);
                    UcStaticColorR.bDoNotTriggerTextChange = false;

                    UcBreathingColorR.bDoNotTriggerTextChange = true;
                    UcBreathingColorR.setValue(m_effectInfo.iMouseWheelColorR);
                    UcBreathingColorG.setValue(m_effectInfo.iMouseWheelColorG);
                    UcBreathingColorB.setValue(m_effectInfo.iMouseWheelColorB);
                    UcBreathingColorR.bDoNotTriggerTextChange = false;

                    UcReactiveColorR.bDoNotTriggerTextChange = true;
                    UcReactiveColorR.setValue(m_effectInfo.iMouseWheelColorR);
                    UcReactiveColorG.setValue(m_effectInfo.iMouseWheelColorG);
                    UcReactiveColorB.setValue(m_effectInfo.iMouseWheelColorB);
                    UcReactiveColorR.bDoNotTriggerTextChange = false;

                    UcCometColorR.bDoNotTriggerTextChange = true;
                    UcCometColorR.setValue(m_effectInfo.iMouseWheelColorR);
                    UcCometColorG.setValue(m_effectInfo.iMouseWheelColorG);
                    UcCometColorB.setValue(m_effectInfo.iMouseWheelColorB);
                    UcCometColorR.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // Same three profile triples as in the logo loader. A profile index other than
                    // 0, 1 or 2 keeps whatever colour the boxes already held.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        case 0: //GladiusII_BR
                            UcStaticColorR.bDoNotTriggerTextChange = true;
                            UcStaticColorR.setValue(255);
                            UcStaticColorG.setValue(0);
                            UcStaticColorB.setValue(0);
                            UcStaticColorR.bDoNotTriggerTextChange = false;

                            UcBreathingColorR.bDoNotTriggerTextChange = true;
                            UcBreathingColorR.setValue(255);
                            UcBreathingColorG.setValue(0);
                            UcBreathingColorB.setValue(0);
                            UcBreathingColorR.bDoNotTriggerTextChange = false;

                            UcReactiveColorR.bDoNotTriggerTextChange = true;
                            UcReactiveColorR.setValue(255);
                            UcReactiveColorG.setValue(0);
                            UcReactiveColorB.setValue(0);
                            UcReactiveColorR.bDoNotTriggerTextChange = false;

                            UcCometColorR.bDoNotTriggerTextChange = true;
                            UcCometColorR.setValue(255);
                            UcCometColorG.setValue(0);
                            UcCometColorB.setValue(0);
                            UcCometColorR.bDoNotTriggerTextChange = false;
                            break;
                        case 1: //GladiusII_PINK
                            UcStaticColorR.bDoNotTriggerTextChange = true;
                            UcStaticColorR.setValue(255);
                            UcStaticColorG.setValue(0);
                            UcStaticColorB.setValue(255);
                            UcStaticColorR.bDoNotTriggerTextChange = false;

                            UcBreathingColorR.bDoNotTriggerTextChange = true;
                            UcBreathingColorR.setValue(255);
                            UcBreathingColorG.setValue(0);
                            UcBreathingColorB.setValue(255);
                            UcBreathingColorR.bDoNotTriggerTextChange = false;

                            UcReactiveColorR.bDoNotTriggerTextChange = true;
                            UcReactiveColorR.setValue(255);
                            UcReactiveColorG.setValue(0);
                            UcReactiveColorB.setValue(255);
                            UcReactiveColorR.bDoNotTriggerTextChange = false;

                            UcCometColorR.bDoNotTriggerTextChange = true;
                            UcCometColorR.setValue(255);
                            UcCometColorG.setValue(0);
                            UcCometColorB.setValue(255);
                            UcCometColorR.bDoNotTriggerTextChange = false;
                            break;
                        case 2: //GladiusII_FPS
                            UcStaticColorR.bDoNotTriggerTextChange = true;
                            UcStaticColorR.setValue(0);
                            UcStaticColorG.setValue(0);
                            UcStaticColorB.setValue(255);
                            UcStaticColorR.bDoNotTriggerTextChange = false;

                            UcBreathingColorR.bDoNotTriggerTextChange = true;
                            UcBreathingColorR.setValue(0);
                            UcBreathingColorG.setValue(0);
                            UcBreathingColorB.setValue(255);
                            UcBreathingColorR.bDoNotTriggerTextChange = false;

                            UcReactiveColorR.bDoNotTriggerTextChange = true;
                            UcReactiveColorR.setValue(0);
                            UcReactiveColorG.setValue(0);
                            UcReactiveColorB.setValue(255);
                            UcReactiveColorR.bDoNotTriggerTextChange = false;

                            UcCometColorR.bDoNotTriggerTextChange = true;
                            UcCometColorR.setValue(0);
                            UcCometColorG.setValue(0);
                            UcCometColorB.setValue(255);
                            UcCometColorR.bDoNotTriggerTextChange = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][LoadEffectSettings_Wheel] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Base-area version of the area loader, using the base's effect code and colour. Under
        /// sync it runs last in Sync_Checked, and last in Effect_SelectionChanged when all boxes
        /// are checked. Its values are therefore the ones left in the shared controls, and
        /// SetEffect then sends them to all areas.
        /// </summary>
        private void LoadEffectSettings_Base()
        {
            try
            {
                if (m_effectInfo == null) { return; }


                switch (m_effectInfo.iBaseEffectIndex)
                {
                    case 0:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnStaticBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnStaticBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnStaticBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnStaticBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnStaticBrightness_100.IsChecked = true;
                        }
                        break;
                    case 1:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnBreathingBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnBreathingBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnBreathingBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnBreathingBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnBreathingBrightness_100.IsChecked = true;
                        }
                        break;
                    case 2:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnColorCycleBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnColorCycleBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnColorCycleBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnColorCycleBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnColorCycleBrightness_100.IsChecked = true;
                        }
                        break;
                    case 4:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnReactiveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnReactiveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnReactiveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnReactiveBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnReactiveBrightness_100.IsChecked = true;
                        }
                        break;
                    case 3:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnWaveBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnWaveBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnWaveBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnWaveBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnWaveBrightness_100.IsChecked = true;
                        }
                        
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnWaveClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnWaveCounterclockwise.IsChecked = true;
                        }
                        break;
                    case 5:
                        if (m_effectInfo.iLogoBrightness == 0)
                        {
                            RBtnCometBrightness_0.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 1)
                        {
                            RBtnCometBrightness_25.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 2)
                        {
                            RBtnCometBrightness_50.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 3)
                        {
                            RBtnCometBrightness_75.IsChecked = true;
                        }
                        else if (m_effectInfo.iLogoBrightness == 4)
                        {
                            RBtnCometBrightness_100.IsChecked = true;
                        }
                        
                        if (m_effectInfo.iDirection == 0)
                        {
                            RBtnCometClockwise.IsChecked = true;
                        }
                        else
                        {
                            RBtnCometCounterclockwise.IsChecked = true;
                        }
                        break;
                }

                if (m_effectInfo.bRandom)
                {
                    RBtnCometRandom.IsChecked = true;
                }
                else
                {
                    RBtnCometColor.IsChecked = true;
                }

                // Example: a base colour of 0,0,0 with profile 1 selected shows 255,0,255 in all
                // four sets. Unless edited, that is the colour a Save sends for Static, Breathing,
                // Reactive or Comet.
                if (m_effectInfo.iBaseColorR != 0 || m_effectInfo.iBaseColorG != 0 || m_effectInfo.iBaseColorB != 0)
                {
                    UcStaticColorR.bDoNotTriggerTextChange = true;
                    UcStaticColorR.setValue(m_effectInfo.iBaseColorR);
                    UcStaticColorG.setValue(m_effectInfo.iBaseColorG);
                    UcStaticColorB.setValue(m_effectInfo.iBaseColorB);
                    UcStaticColorR.bDoNotTriggerTextChange = false;

                    UcBreathingColorR.bDoNotTriggerTextChange = true;
                    UcBreathingColorR.setValue(m_effectInfo.iBaseColorR);
                    UcBreathingColorG.setValue(m_effectInfo.iBaseColorG);
                    UcBreathingColorB.setValue(m_effectInfo.iBaseColorB);
                    UcBreathingColorR.bDoNotTriggerTextChange = false;

                    UcReactiveColorR.bDoNotTriggerTextChange = true;
                    UcReactiveColorR.setValue(m_effectInfo.iBaseColorR);
                    UcReactiveColorG.setValue(m_effectInfo.iBaseColorG);
                    UcReactiveColorB.setValue(m_effectInfo.iBaseColorB);
                    UcReactiveColorR.bDoNotTriggerTextChange = false;

                    UcCometColorR.bDoNotTriggerTextChange = true;
                    UcCometColorR.setValue(m_effectInfo.iBaseColorR);
                    UcCometColorG.setValue(m_effectInfo.iBaseColorG);
                    UcCometColorB.setValue(m_effectInfo.iBaseColorB);
                    UcCometColorR.bDoNotTriggerTextChange = false;
                }
                else
                {
                    // Profile index 0, 1 or 2 picks 255,0,0, 255,0,255 or 0,0,255 respectively,
                    // the same table the other two loaders use.
                    switch (MainPage.getInstance().LvProfile.SelectedIndex)
                    {
                        case 0: //GladiusII_BR
                            UcStaticColorR.bDoNotTriggerTextChange = true;
                            UcStaticColorR.setValue(255);
                            UcStaticColorG.setValue(0);
                            UcStaticColorB.setValue(0);
                            UcStaticColorR.bDoNotTriggerTextChange = false;

                            UcBreathingColorR.bDoNotTriggerTextChange = true;
                            UcBreathingColorR.setValue(255);
                            UcBreathingColorG.setValue(0);
                            UcBreathingColorB.setValue(0);
                            UcBreathingColorR.bDoNotTriggerTextChange = false;

                            UcReactiveColorR.bDoNotTriggerTextChange = true;
                            UcReactiveColorR.setValue(255);
                            UcReactiveColorG.setValue(0);
                            UcReactiveColorB.setValue(0);
                            UcReactiveColorR.bDoNotTriggerTextChange = false;

                            UcCometColorR.bDoNotTriggerTextChange = true;
                            UcCometColorR.setValue(255);
                            UcCometColorG.setValue(0);
                            UcCometColorB.setValue(0);
                            UcCometColorR.bDoNotTriggerTextChange = false;
                            break;
                        case 1: //GladiusII_PINK
                            UcStaticColorR.bDoNotTriggerTextChange = true;
                            UcStaticColorR.setValue(255);
                            UcStaticColorG.setValue(0);
                            UcStaticColorB.setValue(255);
                            UcStaticColorR.bDoNotTriggerTextChange = false;

                            UcBreathingColorR.bDoNotTriggerTextChange = true;
                            UcBreathingColorR.setValue(255);
                            UcBreathingColorG.setValue(0);
                            UcBreathingColorB.setValue(255);
                            UcBreathingColorR.bDoNotTriggerTextChange = false;

                            UcReactiveColorR.bDoNotTriggerTextChange = true;
                            UcReactiveColorR.setValue(255);
                            UcReactiveColorG.setValue(0);
                            UcReactiveColorB.setValue(255);
                            UcReactiveColorR.bDoNotTriggerTextChange = false;

                            UcCometColorR.bDoNotTriggerTextChange = true;
                            UcCometColorR.setValue(255);
                            UcCometColorG.setValue(0);
                            UcCometColorB.setValue(255);
                            UcCometColorR.bDoNotTriggerTextChange = false;
                            break;
                        case 2: //GladiusII_FPS
                            UcStaticColorR.bDoNotTriggerTextChange = true;
                            UcStaticColorR.setValue(0);
                            UcStaticColorG.setValue(0);
                            UcStaticColorB.setValue(255);
                            UcStaticColorR.bDoNotTriggerTextChange = false;

                            UcBreathingColorR.bDoNotTriggerTextChange = true;
                            UcBreathingColorR.setValue(0);
                            UcBreathingColorG.setValue(0);
                            UcBreathingColorB.setValue(255);
                            UcBreathingColorR.bDoNotTriggerTextChange = false;

                            UcReactiveColorR.bDoNotTriggerTextChange = true;
                            UcReactiveColorR.setValue(0);
                            UcReactiveColorG.setValue(0);
                            UcReactiveColorB.setValue(255);
                            UcReactiveColorR.bDoNotTriggerTextChange = false;

                            UcCometColorR.bDoNotTriggerTextChange = true;
                            UcCometColorR.setValue(0);
                            UcCometColorG.setValue(0);
                            UcCometColorB.setValue(255);
                            UcCometColorR.bDoNotTriggerTextChange = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][LoadEffectSettings_Base] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reads the device state, sets the sync box to match it, selects the list entry for the
        /// stored logo effect and finally disables Save. Setting the sync box and the selection
        /// runs their handlers, which load the area values into the controls and enable Save.
        /// Disabling Save as the last step undoes that, because nothing has been edited yet.
        /// </summary>
        public void LoadEffectSettings()
        {
            try
            {
                // Replaces the cache. Every later load and save in this control reads this object
                // until the next write refreshes it.
                m_effectInfo = Protocol.getInstance().GetEffectInfo();

                //[*] Sync
                if (CheckSync())
                {
                    // Sync shows as on only when CheckSync finds all three areas storing the same
                    // effect and colour. Wave and Comet are offered only in that case.
                    CkSync.IsChecked = true;
                    ListViewItem Item = (ListViewItem)getInstance().LvEffect.Items[4];
                    Item.IsEnabled = true;
                    Item = (ListViewItem)getInstance().LvEffect.Items[5];
                    Item.IsEnabled = true;
                }
                else
                {
                    CkSync.IsChecked = false;
                    ListViewItem Item = (ListViewItem)getInstance().LvEffect.Items[4];
                    Item.IsEnabled = false;
                    Item = (ListViewItem)getInstance().LvEffect.Items[5];
                    Item.IsEnabled = false;
                }

                // Clearing the selection first means a selection change always follows, even when
                // the stored effect equals the current selection, so the panel and the area values
                // are always refreshed. The list entry follows the logo's effect code: code 4 maps
                // to list 3 (Reactive) and code 3 to list 4 (Wave). A code outside 0..5 leaves
                // nothing selected and no panel shown.
                LvEffect.SelectedIndex = -1;
                if (m_effectInfo.iLogoEffectIndex == 0)
                {
                    LvEffect.SelectedIndex = 0; //Static
                }
                else if (m_effectInfo.iLogoEffectIndex == 1)
                {
                    LvEffect.SelectedIndex = 1; //Breathing
                }
                else if (m_effectInfo.iLogoEffectIndex == 2)
                {
                    LvEffect.SelectedIndex = 2; //ColorCycle
                }
                else if (m_effectInfo.iLogoEffectIndex == 4)
                {
                    LvEffect.SelectedIndex = 3; //Reactive
                }
                else if (m_effectInfo.iLogoEffectIndex == 3)
                {
                    LvEffect.SelectedIndex = 4; //Wave
                }
                else if (m_effectInfo.iLogoEffectIndex == 5)
                {
                    LvEffect.SelectedIndex = 5; //Comet
                }
                BtnSave.IsEnabled = false;
            }
            catch (Exception e)
            {
                OutputDebugString("[GladiusII][Lighting][LoadEffectSettings] Exception: " + e.Message.ToString());
            }
        }
        
        /// <summary>
        /// Resets the controls, but not the device, to the current profile's defaults: 100%
        /// brightness for every effect, clockwise, a fixed Comet colour, sync on, and an effect and
        /// colour chosen by profile. Profile 0 selects Wave with 255,0,0, profile 1 Color Cycle
        /// with 255,0,255, and profile 2 Comet with 0,0,255. Nothing is written until Save runs
        /// SetEffect.
        /// </summary>
        private void LoadDefaultUI()
        {
            try
            {
                //[*] All Areas Checked
                CkLogoArea.IsChecked = true;
                RBtnStaticBrightness_100.IsChecked = true;
                RBtnBreathingBrightness_100.IsChecked = true;
                RBtnColorCycleBrightness_100.IsChecked = true;
                RBtnReactiveBrightness_100.IsChecked = true;
                RBtnWaveBrightness_100.IsChecked = true;
                RBtnCometBrightness_100.IsChecked = true;
                RBtnWaveClockwise.IsChecked = true;
                RBtnCometClockwise.IsChecked = true;
                RBtnCometColor.IsChecked = true;

                //[*] Profile default effect and colors
                switch (MainPage.getInstance().LvProfile.SelectedIndex)
                {
                    case 0: //GladiusII_BR
                        // The effect is selected before the colours are written. Any reload of
                        // stored area values caused by this selection happens first, and the
                        // default colours below then overwrite it.
                        LvEffect.SelectedIndex = 4; //Wave

                        //[*] Static
                        UcStaticColorR.bDoNotTriggerTextChange = true;
                        UcStaticColorR.setValue(255);
                        UcStaticColorG.setValue(0);
                        UcStaticColorB.setValue(0);
                        UcStaticColorR.bDoNotTriggerTextChange = false;

                        //[*] Breathing
                        UcBreathingColorR.bDoNotTriggerTextChange = true;
                        UcBreathingColorR.setValue(255);
                        UcBreathingColorG.setValue(0);
                        UcBreathingColorB.setValue(0);
                        UcBreathingColorR.bDoNotTriggerTextChange = false;

                        //[*] Reactive
                        UcReactiveColorR.bDoNotTriggerTextChange = true;
                        UcReactiveColorR.setValue(255);
                        UcReactiveColorG.setValue(0);
                        UcReactiveColorB.setValue(0);
                        UcReactiveColorR.bDoNotTriggerTextChange = false;

                        //[*] Comet
                        UcCometColorR.bDoNotTriggerTextChange = true;
                        UcCometColorR.setValue(255);
                        UcCometColorG.setValue(0);
                        UcCometColorB.setValue(0);
                        UcCometColorR.bDoNotTriggerTextChange = false;

                        break;
                    case 1: //GladiusII_PINK
                        // Color Cycle is selected for profile 1. When saved, this effect sends the
                        // profile's fixed colour rather than the boxes, so the 255,0,255 written
                        // below goes to the other four effect sets.
                        LvEffect.SelectedIndex = 2; //Color Cycle

                        //[*] Static
                        UcStaticColorR.bDoNotTriggerTextChange = true;
                        UcStaticColorR.setValue(255);
                        UcStaticColorG.setValue(0);
                        UcStaticColorB.setValue(255);
                        UcStaticColorR.bDoNotTriggerTextChange = false;

                        //[*] Breathing
                        UcBreathingColorR.bDoNotTriggerTextChange = true;
                        UcBreathingColorR.setValue(255);
                        UcBreathingColorG.setValue(0);
                        UcBreathingColorB.setValue(255);
                        UcBreathingColorR.bDoNotTriggerTextChange = false;

                        //[*] Reactive
                        UcReactiveColorR.bDoNotTriggerTextChange = true;
                        UcReactiveColorR.setValue(255);
                        UcReactiveColorG.setValue(0);
                        UcReactiveColorB.setValue(255);
                        UcReactiveColorR.bDoNotTriggerTextChange = false;

                        //[*] Comet
                        UcCometColorR.bDoNotTriggerTextChange = true;
                        UcCometColorR.setValue(255);
                        UcCometColorG.setValue(0);
                        UcCometColorB.setValue(255);
                        UcCometColorR.bDoNotTriggerTextChange = false;
                        break;
                    case 2: //GladiusII_FPS
                        // Comet is selected for profile 2. Random was cleared above, so a Save
                        // sends the Comet boxes' 0,0,255 with the random flag off.
                        LvEffect.SelectedIndex = 5; //Comet

                        //[*] Static
                        UcStaticColorR.bDoNotTriggerTextChange = true;
                        UcStaticColorR.setValue(0);
                        UcStaticColorG.setValue(0);
                        UcStaticColorB.setValue(255);
                        UcStaticColorR.bDoNotTriggerTextChange = false;

                        //[*] Breathing
                        UcBreathingColorR.bDoNotTriggerTextChange = true;
                        UcBreathingColorR.setValue(0);
                        UcBreathingColorG.setValue(0);
                        UcBreathingColorB.setValue(255);
                        UcBreathingColorR.bDoNotTriggerTextChange = false;

                        //[*] Reactive
                        UcReactiveColorR.bDoNotTriggerTextChange = true;
                        UcReactiveColorR.setValue(0);
                        UcReactiveColorG.setValue(0);
                        UcReactiveColorB.setValue(255);
                        UcReactiveColorR.bDoNotTriggerTextChange = false;

                        //[*] Comet
                        UcCometColorR.bDoNotTriggerTextChange = true;
                        UcCometColorR.setValue(0);
                        UcCometColorG.setValue(0);
                        UcCometColorB.setValue(255);
                        UcCometColorR.bDoNotTriggerTextChange = false;
                        break;
                }

                //[*] Sync Checked
                CkSync.IsChecked = true;
                // Wave and Comet are enabled again together with sync, as Sync_Checked does when
                // sync turns on.
                ListViewItem Item = (ListViewItem)getInstance().LvEffect.Items[4];
                Item.IsEnabled = true;
                Item = (ListViewItem)getInstance().LvEffect.Items[5];
                Item.IsEnabled = true;
            }
            catch (Exception e)
            {
                OutputDebugString("[GladiusII][Lighting][LoadUIDefault] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the current profile's default effect straight to the device for all areas (area
        /// code 3), at brightness step 4, clockwise, with the Breathing boxes' colour and random
        /// off. It then saves the profile and refreshes the cache. Profile 0 writes code 3 (Wave),
        /// profile 1 code 2 (Color Cycle) and profile 2 code 5 (Comet), the same effects
        /// LoadDefaultUI selects. Any other profile index writes no effect but still saves.
        /// </summary>
        private void LoadDefault()
        {
            try
            {
                //[*] Set Logo Default
                if (MainPage.getInstance().LvProfile.SelectedIndex == 0) //GladiusII_BR
                {
                    // Arguments in order: device effect code, area code, brightness step,
                    // direction, R, G, B, random. Here that means Wave for all areas at the top
                    // step, clockwise.
                    Protocol.getInstance().SetEffct(3, 3, 4, 0, UcBreathingColorR.getValue(), UcBreathingColorG.getValue(), UcBreathingColorB.getValue(), false);
                }
                else if (MainPage.getInstance().LvProfile.SelectedIndex == 1) //GladiusII_PINK
                {
                    Protocol.getInstance().SetEffct(2, 3, 4, 0, UcBreathingColorR.getValue(), UcBreathingColorG.getValue(), UcBreathingColorB.getValue(), false);
                }
                if (MainPage.getInstance().LvProfile.SelectedIndex == 2) //GladiusII_FPS
                {
                    Protocol.getInstance().SetEffct(5, 3, 4, 0, UcBreathingColorR.getValue(), UcBreathingColorG.getValue(), UcBreathingColorB.getValue(), false);
                }
                // Saved and read back even when no branch above matched, so m_effectInfo always
                // reflects the device after this call.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception e)
            {
                OutputDebugString("[GladiusII][Lighting][LoadDefault] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Tells whether the three areas store the same lighting: the same effect code, and each of
        /// R, G and B equal across logo, wheel and base. Brightness and direction are not compared.
        /// Example: logo and wheel at code 1 with 255,0,0 but base at 255,0,1 gives false, so the
        /// page opens with sync off. Any exception, such as one from a null cache, gives false.
        /// </summary>
        private bool CheckSync()
        {
            try
            {
                bool bEffectSync = false;
                bool bColorR = false;
                bool bColorG = false;
                bool bColorB = false;

                // Each comparison chains logo against wheel and logo against base, so all three
                // must match; a matching wheel and base with a different logo still fails.
                if (m_effectInfo.iLogoEffectIndex == m_effectInfo.iMouseWheelEffectIndex && m_effectInfo.iLogoEffectIndex == m_effectInfo.iBaseEffectIndex)
                {
                    bEffectSync = true;
                }

                if (m_effectInfo.iLogoColorR == m_effectInfo.iMouseWheelColorR && m_effectInfo.iLogoColorR == m_effectInfo.iBaseColorR)
                {
                    bColorR = true;
                }

                if (m_effectInfo.iLogoColorG == m_effectInfo.iMouseWheelColorG && m_effectInfo.iLogoColorG == m_effectInfo.iBaseColorG)
                {
                    bColorG = true;
                }

                if (m_effectInfo.iLogoColorB == m_effectInfo.iMouseWheelColorB && m_effectInfo.iLogoColorB == m_effectInfo.iBaseColorB)
                {
                    bColorB = true;
                }

                if (bEffectSync && (bColorR && bColorG && bColorB))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                OutputDebugString("[GladiusII][Lighting][CheckSync] Exception: " + e.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Public entry that writes one effect to all areas (area code 3) at brightness step 4,
        /// clockwise, with the given colour, then saves and refreshes the cache. Its effect numbers
        /// start at 1: 1 is Static, 2 Breathing, 3 Color Cycle, and each also selects its list
        /// entry and 100% radio. Any other value checks sync and saves the profile without writing
        /// an effect. Example: (2, 0, 255, 0) selects Breathing and writes code 1 with 0,255,0.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            try
            {
                CkSync.IsChecked = true;
                // These three effects share the same number in the list and on the device (0, 1,
                // 2), so the list index and the code passed to SetEffct are equal here.
                if (iEffectIndex == 1)
                {
                    LvEffect.SelectedIndex = 0;
                    RBtnStaticBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(0, 3, 4, 0, iColorR, iColorG, iColorB, false);
                }
                else if (iEffectIndex == 2)
                {
                    LvEffect.SelectedIndex = 1;
                    RBtnBreathingBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(1, 3, 4, 0, iColorR, iColorG, iColorB, false);
                }
                else if (iEffectIndex == 3)
                {
                    LvEffect.SelectedIndex = 2;
                    RBtnColorCycleBrightness_100.IsChecked = true;
                    Protocol.getInstance().SetEffct(2, 3, 4, 0, iColorR, iColorG, iColorB, false);
                }
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception e)
            {
                OutputDebugString("[GladiusII][Lighting][SetSyncEffect] Exception: " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Turns the current controls into one Protocol.SetEffct call followed by SaveProfile. The
        /// area comes from the check boxes; the effect code from the list position, translated to
        /// device numbering; brightness as a step 0..4 from that effect's radios; direction 0 or 1,
        /// set only for Wave and Comet. Colour comes from the effect's own boxes, except Color
        /// Cycle and Wave, which always send the profile's fixed colour. Errors are logged and
        /// rethrown, so Button_Click keeps Save enabled.
        /// </summary>
        private void SetEffect()
        {
            try
            {
                int iArea = 0;
                int iBrightness = 0;
                int iDirection = 0;

                // Sync takes priority over the individual boxes and gives code 3, for all areas.
                // With no box checked the area stays 0, the logo.
                if (CkSync.IsChecked == true)
                {
                    iArea = 3;
                }
                else if (CkLogoArea.IsChecked == true)
                {
                    iArea = 0;
                }
                else if (CkWheelArea.IsChecked == true)
                {
                    iArea = 1;
                }
                else if (CkBaseArea.IsChecked == true)
                {
                    iArea = 2;
                }

                // When the stored logo effect is Wave or Comet (device code 3 or 5), a Static
                // write to all areas at brightness step 0, using the Static boxes' colour, goes
                // out before the selected effect is written. This step reads m_effectInfo; with a
                // null cache the exception is logged and rethrown before anything is sent.
                if (m_effectInfo.iLogoEffectIndex == 3 || m_effectInfo.iLogoEffectIndex == 5) //wave || comet
                {
                    Protocol.getInstance().SetEffct(0, 3, 0, 0, UcStaticColorR.getValue(), UcStaticColorG.getValue(), UcStaticColorB.getValue(), false); //static
                }

                // Example: sync off, wheel checked, Reactive (list 3) at 50%, boxes 0,255,0. The
                // result is SetEffct(4, 1, 2, 0, 0, 255, 0, false). A selection of -1 matches no
                // case, so only the save and reload below run.
                switch (LvEffect.SelectedIndex)
                {
                    case 0: //static
                        // The radios map 0%, 25%, 50%, 75% and 100% to steps 0 to 4. If none of
                        // the panel's radios is checked, the step stays at its starting 0.
                        if (RBtnStaticBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0;
                        }
                        else if (RBtnStaticBrightness_25.IsChecked == true)
                        {
                            iBrightness = 1;
                        }
                        else if (RBtnStaticBrightness_50.IsChecked == true)
                        {
                            iBrightness = 2;
                        }
                        else if (RBtnStaticBrightness_75.IsChecked == true)
                        {
                            iBrightness = 3;
                        }
                        else if (RBtnStaticBrightness_100.IsChecked == true)
                        {
                            iBrightness = 4;
                        }
                        Protocol.getInstance().SetEffct(0, iArea, iBrightness, iDirection, UcStaticColorR.getValue(), UcStaticColorG.getValue(), UcStaticColorB.getValue(), false);
                        break;
                    case 1: //breathing
                        if (RBtnBreathingBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0;
                        }
                        else if (RBtnBreathingBrightness_25.IsChecked == true)
                        {
                            iBrightness = 1;
                        }
                        else if (RBtnBreathingBrightness_50.IsChecked == true)
                        {
                            iBrightness = 2;
                        }
                        else if (RBtnBreathingBrightness_75.IsChecked == true)
                        {
                            iBrightness = 3;
                        }
                        else if (RBtnBreathingBrightness_100.IsChecked == true)
                        {
                            iBrightness = 4;
                        }
                        Protocol.getInstance().SetEffct(1, iArea, iBrightness, iDirection, UcBreathingColorR.getValue(), UcBreathingColorG.getValue(), UcBreathingColorB.getValue(), false);
                        break;
                    case 2: //color cycle
                        if (RBtnColorCycleBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0;
                        }
                        else if (RBtnColorCycleBrightness_25.IsChecked == true)
                        {
                            iBrightness = 1;
                        }
                        else if (RBtnColorCycleBrightness_50.IsChecked == true)
                        {
                            iBrightness = 2;
                        }
                        else if (RBtnColorCycleBrightness_75.IsChecked == true)
                        {
                            iBrightness = 3;
                        }
                        else if (RBtnColorCycleBrightness_100.IsChecked == true)
                        {
                            iBrightness = 4;
                        }

                        // Color Cycle ignores its boxes and sends the profile colour. For a
                        // profile index outside 0..2 this effect is not written, but the profile
                        // is still saved below.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 0 ) //GladiusII_BR
                        {
                            Protocol.getInstance().SetEffct(2, iArea, iBrightness, iDirection, 255, 0, 0, false);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 1) //GladiusII_PINK
                        {
                            Protocol.getInstance().SetEffct(2, iArea, iBrightness, iDirection, 255, 0, 255, false);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) //GladiusII_FPS
                        {
                            Protocol.getInstance().SetEffct(2, iArea, iBrightness, iDirection, 0, 0, 255, false);
                        }
                        break;
                    case 3: //reactive
                        if (RBtnReactiveBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0;
                        }
                        else if (RBtnReactiveBrightness_25.IsChecked == true)
                        {
                            iBrightness = 1;
                        }
                        else if (RBtnReactiveBrightness_50.IsChecked == true)
                        {
                            iBrightness = 2;
                        }
                        else if (RBtnReactiveBrightness_75.IsChecked == true)
                        {
                            iBrightness = 3;
                        }
                        else if (RBtnReactiveBrightness_100.IsChecked == true)
                        {
                            iBrightness = 4;
                        }
                        // List position 3 is sent as device code 4, the reverse of the mapping in
                        // LoadEffectSettings.
                        Protocol.getInstance().SetEffct(4, iArea, iBrightness, iDirection, UcReactiveColorR.getValue(), UcReactiveColorG.getValue(), UcReactiveColorB.getValue(), false);
                        break;
                    case 4: //wave
                        if (RBtnWaveBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0;
                        }
                        else if (RBtnWaveBrightness_25.IsChecked == true)
                        {
                            iBrightness = 1;
                        }
                        else if (RBtnWaveBrightness_50.IsChecked == true)
                        {
                            iBrightness = 2;
                        }
                        else if (RBtnWaveBrightness_75.IsChecked == true)
                        {
                            iBrightness = 3;
                        }
                        else if (RBtnWaveBrightness_100.IsChecked == true)
                        {
                            iBrightness = 4;
                        }

                        // Clockwise is sent as 0 and counterclockwise as 1, the values the area
                        // loaders read back from iDirection.
                        if (RBtnWaveClockwise.IsChecked == true)
                        {
                            iDirection = 0;
                        }
                        else if (RBtnWaveCounterclockwise.IsChecked == true)
                        {
                            iDirection = 1;
                        }
                        // List position 4 is sent as device code 3, with the profile's fixed
                        // colour as for Color Cycle.
                        if (MainPage.getInstance().LvProfile.SelectedIndex == 0) //GladiusII_BR
                        {
                            Protocol.getInstance().SetEffct(3, iArea, iBrightness, iDirection, 255, 0, 0, false);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 1) //GladiusII_PINK
                        {
                            Protocol.getInstance().SetEffct(3, iArea, iBrightness, iDirection, 255, 0, 255, false);
                        }
                        else if (MainPage.getInstance().LvProfile.SelectedIndex == 2) //GladiusII_FPS
                        {
                            Protocol.getInstance().SetEffct(3, iArea, iBrightness, iDirection, 0, 0, 255, false);
                        }
                        break;
                    case 5: //comet
                        if (RBtnCometBrightness_0.IsChecked == true)
                        {
                            iBrightness = 0;
                        }
                        else if (RBtnCometBrightness_25.IsChecked == true)
                        {
                            iBrightness = 1;
                        }
                        else if (RBtnCometBrightness_50.IsChecked == true)
                        {
                            iBrightness = 2;
                        }
                        else if (RBtnCometBrightness_75.IsChecked == true)
                        {
                            iBrightness = 3;
                        }
                        else if (RBtnCometBrightness_100.IsChecked == true)
                        {
                            iBrightness = 4;
                        }

                        if (RBtnCometClockwise.IsChecked == true)
                        {
                            iDirection = 0;
                        }
                        else if (RBtnCometCounterclockwise.IsChecked == true)
                        {
                            iDirection = 1;
                        }

                        // Only Comet sends the random flag as true, and only when Random is
                        // chosen. The Comet boxes' colour is passed either way.
                        if (RBtnCometRandom.IsChecked == true)
                        {
                            Protocol.getInstance().SetEffct(5, iArea, iBrightness, iDirection, UcCometColorR.getValue(), UcCometColorG.getValue(), UcCometColorB.getValue(), true);
                        }
                        else
                        {
                            Protocol.getInstance().SetEffct(5, iArea, iBrightness, iDirection, UcCometColorR.getValue(), UcCometColorG.getValue(), UcCometColorB.getValue(), false);
                        }
                        break;
                }

                // Saving and then reading back after every write keeps m_effectInfo in step with
                // the device. The Wave/Comet check above and CheckSync rely on that on the next
                // save or load.
                Protocol.getInstance().SaveProfile();
                m_effectInfo = Protocol.getInstance().GetEffectInfo();
            }
            catch (Exception e)
            {
                OutputDebugString("[GladiusII][Lighting][SetEffect] Exception: " + e.Message.ToString());
                // Rethrown, unlike in the other handlers, so Button_Click skips disabling Save
                // when the write fails.
                throw;
            }
        }

        /// <summary>
        /// A brightness change only marks the page as changed. SetEffect reads the checked radio
        /// again at save time, so nothing else is stored here.
        /// </summary>
        private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][StaticBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Checks the Static RGB triple after any box edit and remembers it when it is valid. While
        /// a picker drag is writing, it returns right after enabling Save. A negative component
        /// first restores the last good triple. The triple is then converted to a point in the
        /// picker's triangle; a point outside it restores the last good triple, unless the R box's
        /// bDoNotTriggerTextChange flag shows that a three-box write is in progress.
        /// </summary>
        private void StaticColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (m_bUsingStaticColorPicker)
                {
                    return;
                }

                // The restored last-good triple is not trusted as it is: it goes on to the same
                // triangle test below as any typed value.
                if (UcStaticColorR.getValue() < 0 || UcStaticColorG.getValue() < 0 || UcStaticColorB.getValue() < 0)
                {
                    UcStaticColorR.setValue(m_iLastStaticColorR);
                    UcStaticColorG.setValue(m_iLastStaticColorG);
                    UcStaticColorB.setValue(m_iLastStaticColorB);
                }

                Point Point = UcStaticColorPicker.RGBtoHSL(UcStaticColorR.getValue(), UcStaticColorG.getValue(), UcStaticColorB.getValue());
                // The allowed band for X widens as Y grows. At Y = 0 both bounds round to 47, so
                // only X = 47 passes. At Y = 81.4 the lower bound is round(0) = 0 and the upper is
                // round(162.804 / 1.732) = 94. Y must also lie between 0 and the triangle grid's
                // height.
                if (Point.X < Math.Round((81.400 - Point.Y) / 1.732, 0) || Point.X > Math.Round((Point.Y + 81.404) / 1.732, 0) || Point.Y < 0 || Point.Y > UcStaticColorPicker.TriangleGrid.Height)
                {
                    // During a preset or stored-colour write the triple may be only partly
                    // updated. It is left as it is, and the last good values are not changed.
                    if (UcStaticColorR.bDoNotTriggerTextChange) { return;}
                    // Rolls back to the last accepted triple, then returns at once so the rejected
                    // values are never stored as the last good colour.
                    UcStaticColorR.setValue(m_iLastStaticColorR);
                    UcStaticColorG.setValue(m_iLastStaticColorG);
                    UcStaticColorB.setValue(m_iLastStaticColorB);
                    return;
                }

                // Only a triple inside the triangle is remembered, so the next rejection has a
                // valid colour to fall back to.
                m_iLastStaticColorR = UcStaticColorR.getValue(); 
                m_iLastStaticColorG = UcStaticColorG.getValue(); 
                m_iLastStaticColorB = UcStaticColorB.getValue(); 
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][StaticColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reads the colour at the picker's current position and writes it into the three Static
        /// boxes. m_bUsingStaticColorPicker is held during the writes, so the TextChanged handler
        /// only enables Save and skips both the triangle check and the update of the last good
        /// triple.
        /// </summary>
        private void StaticColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingStaticColorPicker = true;
                ColorElements ColorElements = UcStaticColorPicker.HSLtoRGB();
                                    
                UcStaticColorR.setValue(Convert.ToInt32(ColorElements.R));
                UcStaticColorG.setValue(Convert.ToInt32(ColorElements.G));
                UcStaticColorB.setValue(Convert.ToInt32(ColorElements.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][StaticColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Repeats the picker read while the mouse moves with the left button held, so dragging
        /// over the picker updates the boxes continuously. Movement without the button pressed
        /// changes no colour.
        /// </summary>
        private void StaticColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                m_bUsingStaticColorPicker = true;
                ColorElements ColorElements = UcStaticColorPicker.HSLtoRGB();
                                                        
                UcStaticColorR.setValue(Convert.ToInt32(ColorElements.R));
                UcStaticColorG.setValue(Convert.ToInt32(ColorElements.G));
                UcStaticColorB.setValue(Convert.ToInt32(ColorElements.B));
                m_bUsingStaticColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][StaticColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only marks the page as changed for a Breathing brightness change; the step is read from
        /// the radios when SetEffect runs.
        /// </summary>
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][BreathingBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same checks as the Static handler, applied to the Breathing boxes, picker and last-good
        /// fields. Example at Y = 20: the band for X is round(61.4 / 1.732) = 35 up to
        /// round(101.404 / 1.732) = 59, so a triple mapping to X = 60 is rolled back.
        /// </summary>
        private void BreathingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (m_bUsingBreathingColorPicker)
                {
                    return;
                }

                if (UcBreathingColorR.getValue() < 0 || UcBreathingColorG.getValue() < 0 || UcBreathingColorB.getValue() < 0)
                {
                    UcBreathingColorR.setValue(m_iLastBreathingColorR);
                    UcBreathingColorG.setValue(m_iLastBreathingColorG);
                    UcBreathingColorB.setValue(m_iLastBreathingColorB);
                }

                Point Point = UcBreathingColorPicker.RGBtoHSL(UcBreathingColorR.getValue(), UcBreathingColorG.getValue(), UcBreathingColorB.getValue());
                if (Point.X < Math.Round((81.400 - Point.Y) / 1.732, 0) || Point.X > Math.Round((Point.Y + 81.404) / 1.732, 0) || Point.Y < 0 || Point.Y > UcBreathingColorPicker.TriangleGrid.Height)
                {
                    if (UcBreathingColorR.bDoNotTriggerTextChange) { return;}
                    UcBreathingColorR.setValue(m_iLastBreathingColorR);
                    UcBreathingColorG.setValue(m_iLastBreathingColorG);
                    UcBreathingColorB.setValue(m_iLastBreathingColorB);
                    return;
                }

                m_iLastBreathingColorR = UcBreathingColorR.getValue(); 
                m_iLastBreathingColorG = UcBreathingColorG.getValue(); 
                m_iLastBreathingColorB = UcBreathingColorB.getValue(); 
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][BreathingColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the colour picked on the Breathing triangle into its boxes. The Breathing flag is
        /// held during the writes so the TextChanged handler skips validation. LoadDefault later
        /// sends these same boxes as its colour.
        /// </summary>
        private void BreathingColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingBreathingColorPicker = true;
                ColorElements ColorElements = UcBreathingColorPicker.HSLtoRGB();
                UcBreathingColorR.setValue(Convert.ToInt32(ColorElements.R));
                UcBreathingColorG.setValue(Convert.ToInt32(ColorElements.G));
                UcBreathingColorB.setValue(Convert.ToInt32(ColorElements.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][BreathingColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());                
            }
        }

        /// <summary>
        /// Keeps the Breathing boxes following the pointer while the left button is held over the
        /// picker.
        /// </summary>
        private void BreathingColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                m_bUsingBreathingColorPicker = true;
                ColorElements ColorElements = UcBreathingColorPicker.HSLtoRGB();
                                                        
                UcBreathingColorR.setValue(Convert.ToInt32(ColorElements.R));
                UcBreathingColorG.setValue(Convert.ToInt32(ColorElements.G));
                UcBreathingColorB.setValue(Convert.ToInt32(ColorElements.B));
                m_bUsingBreathingColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][BreathingColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only enables Save. The brightness step is the only value SetEffect takes from the Color
        /// Cycle panel, because the colour is fixed by profile.
        /// </summary>
        private void ColorCycleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][ColorCycleBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Enables Save. At save time the Wave brightness step is combined with the direction
        /// radios and the profile's fixed colour.
        /// </summary>
        private void WaveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][WaveBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// A direction change only enables Save; the radio is read again when SetEffect builds the
        /// Wave write.
        /// </summary>
        private void WaveDirection_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][WaveDirection_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Enables Save for a Comet brightness change; the step goes out together with the Comet
        /// direction, colour and random flag.
        /// </summary>
        private void CometBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][CometBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same checks as the Static handler, applied to the Comet boxes and their last-good
        /// fields. The boxes are checked even when Random is chosen, because SetEffect passes them
        /// either way. Example at Y = 60: X must lie between round(21.4 / 1.732) = 12 and
        /// round(141.404 / 1.732) = 82.
        /// </summary>
        private void CometColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (m_bUsingCometColorPicker)
                {
                    return;
                }

                if (UcCometColorR.getValue() < 0 || UcCometColorG.getValue() < 0 || UcCometColorB.getValue() < 0)
                {
                    UcCometColorR.setValue(m_iLastCometColorR);
                    UcCometColorG.setValue(m_iLastCometColorG);
                    UcCometColorB.setValue(m_iLastCometColorB);
                }

                Point Point = UcCometColorPicker.RGBtoHSL(UcCometColorR.getValue(), UcCometColorG.getValue(), UcCometColorB.getValue());
                if (Point.X < Math.Round((81.400 - Point.Y) / 1.732, 0) || Point.X > Math.Round((Point.Y + 81.404) / 1.732, 0) || Point.Y < 0 || Point.Y > UcCometColorPicker.TriangleGrid.Height)
                {
                    if (UcCometColorR.bDoNotTriggerTextChange) { return;}
                    UcCometColorR.setValue(m_iLastCometColorR);
                    UcCometColorG.setValue(m_iLastCometColorG);
                    UcCometColorB.setValue(m_iLastCometColorB);
                    return;
                }

                m_iLastCometColorR = UcCometColorR.getValue(); 
                m_iLastCometColorG = UcCometColorG.getValue(); 
                m_iLastCometColorB = UcCometColorB.getValue(); 
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][CometColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Enables Save for a Comet direction change; clockwise goes out as 0 and counterclockwise
        /// as 1.
        /// </summary>
        private void CometDirection_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][CometDirection_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the colour picked on the Comet triangle into its boxes. The Comet flag is held
        /// during the writes so the TextChanged handler skips the triangle check.
        /// </summary>
        private void CometColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingCometColorPicker = true;
                ColorElements ColorElements = UcCometColorPicker.HSLtoRGB();
                UcCometColorR.setValue(Convert.ToInt32(ColorElements.R));
                UcCometColorG.setValue(Convert.ToInt32(ColorElements.G));
                UcCometColorB.setValue(Convert.ToInt32(ColorElements.B));
                m_bUsingCometColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][CometColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());                
            }
        }

        /// <summary>
        /// While the left button stays pressed over the Comet picker, each move writes the colour
        /// under the pointer into the boxes.
        /// </summary>
        private void CometColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                m_bUsingCometColorPicker = true;
                ColorElements ColorElements = UcCometColorPicker.HSLtoRGB();
                                                        
                UcCometColorR.setValue(Convert.ToInt32(ColorElements.R));
                UcCometColorG.setValue(Convert.ToInt32(ColorElements.G));
                UcCometColorB.setValue(Convert.ToInt32(ColorElements.B));
                m_bUsingCometColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][CometColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles both Comet colour-mode radios: the mask image is shown when Random is checked
        /// and hidden when Color is checked. The area loaders set one of these radios on every
        /// load, so the mask follows the stored random flag.
        /// </summary>
        private void CometColor_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;

            if (RBtnCometRandom.IsChecked == true)
            {
                ImgCometMask.Visibility = Visibility.Visible;
            }

            if (RBtnCometColor.IsChecked == true)
            {
                ImgCometMask.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Enables Save for a Reactive brightness change. SetEffect turns the checked radio into a
        /// step from 0 to 4 and sends it with device code 4.
        /// </summary>
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][ReactiveBrightness_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same checks as the Static handler, applied to the Reactive boxes and their last-good
        /// fields. Example at Y = 40: the band for X is round(41.4 / 1.732) = 24 up to
        /// round(121.404 / 1.732) = 70, so a triple mapping to X = 20 is rolled back to the last
        /// Reactive colour that passed.
        /// </summary>
        private void ReactiveColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (m_bUsingReactiveColorPicker)
                {
                    return;
                }

                if (UcReactiveColorR.getValue() < 0 || UcReactiveColorG.getValue() < 0 || UcReactiveColorB.getValue() < 0)
                {
                    UcReactiveColorR.setValue(m_iLastReactiveColorR);
                    UcReactiveColorG.setValue(m_iLastReactiveColorG);
                    UcReactiveColorB.setValue(m_iLastReactiveColorB);
                }

                Point Point = UcReactiveColorPicker.RGBtoHSL(UcReactiveColorR.getValue(), UcReactiveColorG.getValue(), UcReactiveColorB.getValue());
                if (Point.X < Math.Round((81.400 - Point.Y) / 1.732, 0) || Point.X > Math.Round((Point.Y + 81.404) / 1.732, 0) || Point.Y < 0 || Point.Y > UcReactiveColorPicker.TriangleGrid.Height)
                {
                    if (UcReactiveColorR.bDoNotTriggerTextChange) { return;}
                    UcReactiveColorR.setValue(m_iLastReactiveColorR);
                    UcReactiveColorG.setValue(m_iLastReactiveColorG);
                    UcReactiveColorB.setValue(m_iLastReactiveColorB);
                    return;
                }

                m_iLastReactiveColorR = UcReactiveColorR.getValue(); 
                m_iLastReactiveColorG = UcReactiveColorG.getValue(); 
                m_iLastReactiveColorB = UcReactiveColorB.getValue(); 
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][ReactiveColorNumUpDown_TextChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the colour picked on the Reactive triangle into its boxes. The Reactive flag is
        /// held during the writes so the TextChanged handler only enables Save.
        /// </summary>
        private void ReactiveColorPicker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                m_bUsingReactiveColorPicker = true;
                ColorElements ColorElements = UcReactiveColorPicker.HSLtoRGB();
                UcReactiveColorR.setValue(Convert.ToInt32(ColorElements.R));
                UcReactiveColorG.setValue(Convert.ToInt32(ColorElements.G));
                UcReactiveColorB.setValue(Convert.ToInt32(ColorElements.B));
                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][ReactiveColorPicker_MouseLeftButtonDown] Exception: " + ex.Message.ToString());                
            }
        }

        /// <summary>
        /// Keeps the Reactive boxes following the pointer while the left button is held; movement
        /// with the button up changes no colour.
        /// </summary>
        private void ReactiveColorPicker_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                m_bUsingReactiveColorPicker = true;
                ColorElements ColorElements = UcReactiveColorPicker.HSLtoRGB();
                                                        
                UcReactiveColorR.setValue(Convert.ToInt32(ColorElements.R));
                UcReactiveColorG.setValue(Convert.ToInt32(ColorElements.G));
                UcReactiveColorB.setValue(Convert.ToInt32(ColorElements.B));
                m_bUsingReactiveColorPicker = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Lighting][ReactiveColorPicker_PreviewMouseMove] Exception: " + ex.Message.ToString());
            }
        }
    }
}
