/*
 * Builds the mouse lighting settings page, moving values between the INI file's "Lighting"
 * section, the on-screen controls and the device. On each show, the control rebuilds its color
 * inputs and reloads the UI from the INI. Save writes either the DPI light state or the selected
 * effect back to the INI and sends it through Interface. SetConfigData2Device and SyncEffectStart
 * skip the UI and go straight from the INI or the caller to the device. The value "9999" from the
 * INI is treated as "not set". Three color panels share one validation scheme: typed RGB values
 * are checked against a region of their ColorPicker and reverted to the last accepted color when
 * they fall outside it, while picker drags and preset buttons raise flags that suspend the check.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Media;
using Claymore;
using GladiusII;


namespace StrixImpact
{
    public partial class Lighting : UserControl
    {
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// The index in this array is the effect's list index. LvEffect.SelectedIndex and the
        /// load/save branches use it, so the order must stay Static=0, Breathing=1, Color Cycle=2,
        /// Reactive=3. The INI "Effect" key holds the mouse's number of the effect, the one sent to
        /// it and given to SyncEffectStart: the list index, except Reactive, which is 4. Each entry
        /// is also the key for the MultiLang lookup in CreateEffectList.
        /// </summary>
        public static string[] EFFECT = new string[] {
            "Static",
            "Breathing",
            "Color Cycle",
            "Reactive",  };

        /// <summary>
        /// These flags are true only while a picker mouse handler is writing R, G and B one at a
        /// time. The matching TextChanged handler sees the flag and skips validation, so a
        /// half-written color is not reverted.
        /// </summary>
        bool m_bUsingStaticColorPicker = false;
        bool m_bUsingBreathingColorPicker = false;
        bool m_bUsingReactiveColorPicker = false;

        /// <summary>
        /// The last Static color that passed the picker-region check in
        /// StaticColorNumUpDown_TextChanged. It is restored when typed input goes negative or
        /// outside the region, and it starts at 0,0,0.
        /// </summary>
        int m_iLastStaticColorR = 0;
        int m_iLastStaticColorG = 0;
        int m_iLastStaticColorB = 0;

        /// <summary>
        /// The last accepted Breathing color, kept the same way as the Static one for
        /// BreathingColorNumUpDown_TextChanged.
        /// </summary>
        int m_iLastBreathingColorR = 0;
        int m_iLastBreathingColorG = 0;
        int m_iLastBreathingColorB = 0;

        /// <summary>
        /// The last accepted Reactive color, kept the same way for
        /// ReactiveColorNumUpDown_TextChanged.
        /// </summary>
        int m_iLastReactiveColorR = 0;
        int m_iLastReactiveColorG = 0;
        int m_iLastReactiveColorB = 0;

        /// <summary>
        /// Holds the instance returned by getInstance. The constructor also writes it, so the most
        /// recently constructed control (for example one created from XAML) becomes the shared
        /// instance.
        /// </summary>
        static Lighting m_instance = null;

        #region Constructor

        /// <summary>
        /// Lazily creates a control only when none has been constructed yet; otherwise it returns
        /// whichever instance the constructor last stored.
        /// </summary>
        public static Lighting getInstance()
        {
            if (m_instance == null)
                m_instance = new Lighting();
            return m_instance;
        }

        /// <summary>
        /// Hooks IsVisibleChanged so every show reloads the page. An exception here is shown in a
        /// message box and swallowed, which can leave the control without its handler or without
        /// being registered as the instance.
        /// </summary>
        public Lighting()
        {
            try
            {
                InitializeComponent();

                this.IsVisibleChanged += _IsVisibleChanged;
                CreateColorNumUpDown();

                m_instance = this;
            }
            catch (Exception ex)
            {
                MessageBox.Show("[StrixImpact][Lighting] Exception: " + ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// 프로그램 최초 실행시 INI 파일에 있는 데이터를 장치에 Setting 한다.
        /// </summary>
        public void SetConfigData2Device()
        {
            // int.Parse runs before the sentinel check, so the stored text must be numeric,
            // including "9999", or this throws FormatException.
            String strDpi = IniHelper.getInstance().getConfig("Lighting", "DPI");
            int iDpi = int.Parse(strDpi);

            // The stored value is passed to the device unchanged; SaveEffect only ever writes 1
            // (on) or 0 (off).
            if (strDpi != "9999")
            {
                Interface.getInstance().setDpi(iDpi);
            }

            EffectModeData effectModedata = null;
                    
            // Any field whose INI key is "9999" keeps the default that EffectModeData's
            // constructor gives it.
            effectModedata = new EffectModeData();

            String strEffect = IniHelper.getInstance().getConfig("Lighting", "Effect");
            if (strEffect != "9999")
            {
                // Convert.ToByte(string) throws OverflowException for values outside 0 to 255;
                // "9999" is already excluded by the check.
                effectModedata.byteSelectedEffect = Convert.ToByte(strEffect);
            }

            String strBrightness = IniHelper.getInstance().getConfig("Lighting", "Brightness");
            if (strBrightness != "9999")
            {
                effectModedata.byteBrightness = Convert.ToByte(strBrightness);
            }

            String strColorR = IniHelper.getInstance().getConfig("Lighting", "ColorR");
            if (strColorR != "9999")
            {
                effectModedata.byteColorR = Convert.ToByte(strColorR);
            }

            String strColorG = IniHelper.getInstance().getConfig("Lighting", "ColorG");
            if (strColorG != "9999")
            {
                effectModedata.byteColorG = Convert.ToByte(strColorG);
            }

            // The device call sits inside the ColorB branch, so the effect is sent only when
            // ColorB is set, even if the other keys were read.
            String strColorB = IniHelper.getInstance().getConfig("Lighting", "ColorB");
            if (strColorB != "9999")
            {
                effectModedata.byteColorB = Convert.ToByte(strColorB);
                // The effect number is passed both here and in byteSelectedEffect, and both come
                // from the same INI text.
                Interface.getInstance().setEffect(Convert.ToByte(strEffect), effectModedata);

            }
        }

        private void LoadConfigData()
        {
            // Every panel first gets default values, so the panels for effects that are not
            // selected show defaults. Only the stored effect's panel is then overwritten from the
            // INI.
            DefaultEffect();

            // Checking the logo area fires AreaEffect_Checked, which unchecks the DPI box and
            // shows CvLogo, so the page always opens on the effect view.
            CkAreaLogo.IsChecked = true;
            CkAreaDpi.IsChecked = false;

            // As in SetConfigData2Device, the text is parsed before the "9999" check and must be
            // numeric.
            String strDpi = IniHelper.getInstance().getConfig("Lighting", "DPI");
            int iDpi = int.Parse(strDpi);

            if (strDpi != "9999")
            {
                // "1" means on; any other stored value, such as the "0" written by SaveEffect,
                // selects Off.
                if (strDpi == "1")
                {
                    RBtn_On.IsChecked = true;
                    RBtn_Off.IsChecked = false;
                }
                else
                {
                    RBtn_On.IsChecked = false;
                    RBtn_Off.IsChecked = true;
                }
            }

            String strEffect = IniHelper.getInstance().getConfig("Lighting", "Effect");
            int iEffect = int.Parse(strEffect);

            if (strEffect != "9999")
            {
                // Setting SelectedIndex raises Effect_SelectionChanged, which shows the matching
                // panel and enables Save. The INI holds the mouse's number: its 4 is Reactive, list
                // entry 3, and its 3 is no entry of the list, so nothing is selected for it.
                if (iEffect == 4) LvEffect.SelectedIndex = 3;
                else if (iEffect == 3) LvEffect.SelectedIndex = -1;
                else LvEffect.SelectedIndex = iEffect;
            }

            // Brightness and the colors are parsed whether or not the effect is set, so all four
            // keys must hold numeric text.
            String strBrightness = IniHelper.getInstance().getConfig("Lighting", "Brightness");
            int iBrightness = int.Parse(strBrightness);

            String strColorR = IniHelper.getInstance().getConfig("Lighting", "ColorR");
            int iColorR = int.Parse(strColorR);

            String strColorG = IniHelper.getInstance().getConfig("Lighting", "ColorG");
            int iColorG = int.Parse(strColorG);

            String strColorB = IniHelper.getInstance().getConfig("Lighting", "ColorB");
            int iColorB = int.Parse(strColorB);

            if (strEffect != "9999")
            {
                // 순서 주의하시오!@!!@!@@!!!!
                if (iEffect == 0)
                {
                    // Each setValue raises the panel's TextChanged validation while G and B may
                    // still hold their old values, so the flag keeps that mixed color from being
                    // reverted.
                    UcStaticColorR.bDoNotTriggerTextChange = true;
                    UcStaticColorR.setValue(iColorR);
                    UcStaticColorG.setValue(iColorG);
                    UcStaticColorB.setValue(iColorB);
                    UcStaticColorR.bDoNotTriggerTextChange = false;
                    
                    // Stored brightness levels map 0 to 0%, 1 to 25%, 2 to 50% and 3 to 75%. Level
                    // 4, or any other number, falls to 100%. For example, the 4 written by
                    // SyncEffectStart shows as 100%.
                    switch (iBrightness)
                    {
                        case 0: { RBtnStaticBrightness_0.IsChecked = true; break; }
                        case 1: { RBtnStaticBrightness_25.IsChecked = true; break; }
                        case 2: { RBtnStaticBrightness_50.IsChecked = true; break; }
                        case 3: { RBtnStaticBrightness_75.IsChecked = true; break; }
                        default: { RBtnStaticBrightness_100.IsChecked = true; break; }
                    }
                }
                else if (iEffect == 1)
                {
                    UcBreathingColorR.bDoNotTriggerTextChange = true;
                    UcBreathingColorR.setValue(iColorR);
                    UcBreathingColorG.setValue(iColorG);
                    UcBreathingColorB.setValue(iColorB);
                    UcBreathingColorR.bDoNotTriggerTextChange = false;
                    
                    switch (iBrightness)
                    {
                        case 0: { RBtnBreathingBrightness_0.IsChecked = true; break; }
                        case 1: { RBtnBreathingBrightness_25.IsChecked = true; break; }
                        case 2: { RBtnBreathingBrightness_50.IsChecked = true; break; }
                        case 3: { RBtnBreathingBrightness_75.IsChecked = true; break; }
                        default: { RBtnBreathingBrightness_100.IsChecked = true; break; }
                    }
                }
                else if (iEffect == 2)
                {
                    // Color Cycle ignores the stored color and always shows 0,0,0, matching the
                    // zeros SaveEffect writes for this effect.
                    UcColorCycleColorR.setValue(0);
                    UcColorCycleColorG.setValue(0);
                    UcColorCycleColorB.setValue(0);
                    
                    switch (iBrightness)
                    {
                        case 0: { RBtnColorCycleBrightness_0.IsChecked = true; break; }
                        case 1: { RBtnColorCycleBrightness_25.IsChecked = true; break; }
                        case 2: { RBtnColorCycleBrightness_50.IsChecked = true; break; }
                        case 3: { RBtnColorCycleBrightness_75.IsChecked = true; break; }
                        default: { RBtnColorCycleBrightness_100.IsChecked = true; break; }
                    }
                }
                else if (iEffect == 4)
                {
                    UcReactiveColorR.bDoNotTriggerTextChange = true;
                    UcReactiveColorR.setValue(iColorR);
                    UcReactiveColorG.setValue(iColorG);
                    UcReactiveColorB.setValue(iColorB);
                    UcReactiveColorR.bDoNotTriggerTextChange = false;
                    
                    switch (iBrightness)
                    {
                        case 0: { RBtnReactiveBrightness_0.IsChecked = true; break; }
                        case 1: { RBtnReactiveBrightness_25.IsChecked = true; break; }
                        case 2: { RBtnReactiveBrightness_50.IsChecked = true; break; }
                        case 3: { RBtnReactiveBrightness_75.IsChecked = true; break; }
                        default: { RBtnReactiveBrightness_100.IsChecked = true; break; }
                    }
                }
            }

            // This must run last. The selection change, setValue calls and radio button changes
            // above all fire handlers that enable Save, and a freshly loaded page should show
            // nothing to save.
            BtnSave.IsEnabled = false;
        }

        public void CreateEffectList()
        {
            // 리스트 신규 생성
            if (LvEffect.Items.Count <= 0)
            {
                // The first call fills the list in EFFECT order, so item i is effect i.
                for (int i = 0; i < EFFECT.Length; i++)
                {
                    ListViewItem item = new ListViewItem();
                    // The display text is the MultiLang string for the current LANGUAGE_CODE,
                    // looked up by the English name.
                    item.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, EFFECT[i]);

                    LvEffect.Items.Add(item);
                }
            }
            // 리스트 언어 변경
            else
            {
                for (int i = 0; i < EFFECT.Length; i++)
                {
                    // Later calls only retranslate. They cast Items[i] back to ListViewItem and
                    // expect exactly EFFECT.Length items, reading the list through getInstance(),
                    // which is this control when it is the last one constructed.
                    ListViewItem item = (ListViewItem)getInstance().LvEffect.Items[i];
                    item.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, EFFECT[i]);
                }
            }
        } // CreateEffectList

        #region Color r,g,b UpDown 디자인 적용(2018-09-27).
        private void CreateColorNumUpDown()
        {
            // Each NumericUpDown gets its channel label. Validation handlers are attached to the
            // inner TbColor text box of the Static, Breathing and Reactive controls only, so Color
            // Cycle values are never checked.
            UcStaticColorR.setColorName("R");
            UcStaticColorG.setColorName("G");
            UcStaticColorB.setColorName("B");

            // All three channels share one handler, so a change to any channel revalidates the
            // whole R,G,B triple.
            UcStaticColorR.TbColor.TextChanged -= StaticColorNumUpDown_TextChanged;
            UcStaticColorG.TbColor.TextChanged -= StaticColorNumUpDown_TextChanged;
            UcStaticColorB.TbColor.TextChanged -= StaticColorNumUpDown_TextChanged;
            UcStaticColorR.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
            UcStaticColorG.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;
            UcStaticColorB.TbColor.TextChanged += StaticColorNumUpDown_TextChanged;

            UcBreathingColorR.setColorName("R");
            UcBreathingColorG.setColorName("G");
            UcBreathingColorB.setColorName("B");

            UcBreathingColorR.TbColor.TextChanged -= BreathingColorNumUpDown_TextChanged;
            UcBreathingColorG.TbColor.TextChanged -= BreathingColorNumUpDown_TextChanged;
            UcBreathingColorB.TbColor.TextChanged -= BreathingColorNumUpDown_TextChanged;
            UcBreathingColorR.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
            UcBreathingColorG.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;
            UcBreathingColorB.TbColor.TextChanged += BreathingColorNumUpDown_TextChanged;

            UcColorCycleColorR.setColorName("R");
            UcColorCycleColorG.setColorName("G");
            UcColorCycleColorB.setColorName("B");

            UcReactiveColorR.setColorName("R");
            UcReactiveColorG.setColorName("G");
            UcReactiveColorB.setColorName("B");

            UcReactiveColorR.TbColor.TextChanged -= ReactiveColorNumUpDown_TextChanged;
            UcReactiveColorG.TbColor.TextChanged -= ReactiveColorNumUpDown_TextChanged;
            UcReactiveColorB.TbColor.TextChanged -= ReactiveColorNumUpDown_TextChanged;
            UcReactiveColorR.TbColor.TextChanged += ReactiveColorNumUpDown_TextChanged;
            UcReactiveColorG.TbColor.TextChanged += ReactiveColorNumUpDown_TextChanged;
            UcReactiveColorB.TbColor.TextChanged += ReactiveColorNumUpDown_TextChanged;
        }
        #endregion

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The page reacts only when it becomes visible. Each show reloads from the INI, so
                // unsaved edits are lost when the page is hidden and shown again.
                if ((bool)e.NewValue)
                {
                    LoadConfigData();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("[StrixImpact][Lighting_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        #region Default / Save
        public void DefaultEffect()
        {
            // Only the UI changes; nothing reaches the INI or the device until Save. Index 2 makes
            // Color Cycle the default effect. The selection change and setValue calls fire their
            // handlers, and Button_Click enables Save right after.
            LvEffect.SelectedIndex = 2;

            RBtn_On.IsChecked = true;
            RBtn_Off.IsChecked = false;

            RBtnStaticBrightness_100.IsChecked = true;
            UcStaticColorR.setValue(255);
            UcStaticColorG.setValue(0);
            UcStaticColorB.setValue(0);

            RBtnBreathingBrightness_100.IsChecked = true;
            UcBreathingColorR.setValue(255);
            UcBreathingColorG.setValue(0);
            UcBreathingColorB.setValue(0);

            RBtnColorCycleBrightness_100.IsChecked = true;
            UcColorCycleColorR.setValue(0);
            UcColorCycleColorG.setValue(0);
            UcColorCycleColorB.setValue(0);

            RBtnReactiveBrightness_100.IsChecked = true;
            UcReactiveColorR.setValue(255);
            UcReactiveColorG.setValue(0);
            UcReactiveColorB.setValue(0);
        }

        public void SyncEffectStop()
        {
            // Only clears the sync mask on MainPage; no effect is sent to the device here.
            MainPage.getInstance().setSyncMask(false);
        }

        public void SyncEffectStart(int iEffect, int iR, int iG, int iB)
        {
            // The mask is set before the values are written and sent.
            MainPage.getInstance().setSyncMask(true);

            // The INI is updated directly, so the next time the page is shown, LoadConfigData
            // shows this synced effect. The caller numbers effects as the mouse does, as the INI
            // holds them (Reactive 4).
            IniHelper.getInstance().setConfig("Lighting", "Effect", iEffect.ToString());

            EffectModeData effectModedata = null;

            effectModedata = new EffectModeData();

            // Brightness is fixed at level 4, the top level, which LoadConfigData shows as 100%.
            effectModedata.byteBrightness = 4;
            IniHelper.getInstance().setConfig("Lighting", "Brightness", (4).ToString());

            // Convert.ToByte(int) throws OverflowException outside 0 to 255. That happens after
            // Effect and Brightness are already written, so the INI would be left with the new
            // effect and the old colors.
            effectModedata.byteColorR = Convert.ToByte(iR);
            effectModedata.byteColorG = Convert.ToByte(iG);
            effectModedata.byteColorB = Convert.ToByte(iB);
            IniHelper.getInstance().setConfig("Lighting", "ColorR", iR.ToString());
            IniHelper.getInstance().setConfig("Lighting", "ColorG", iG.ToString());
            IniHelper.getInstance().setConfig("Lighting", "ColorB", iB.ToString());

            effectModedata.byteSelectedEffect = Convert.ToByte(iEffect);
            
            // The effect goes out as the caller's number unchanged, the number stored above.
            Interface.getInstance().setEffect(iEffect, effectModedata);
        }

        public void SaveEffect()
        {
            // Exactly one area is saved per click. If the DPI box is checked, only the DPI light
            // is written and sent; otherwise only the effect is.
            if ((bool)CkAreaDpi.IsChecked)
            {
                if ((bool)RBtn_On.IsChecked)
                {
                    Interface.getInstance().setDpi(1);
                    IniHelper.getInstance().setConfig("Lighting", "DPI", (1).ToString());
                }
                else
                {
                    Interface.getInstance().setDpi(0);
                    IniHelper.getInstance().setConfig("Lighting", "DPI", (0).ToString());
                }
            }
            else
            {
                // The mouse's number of the effect is stored: the list index, but 4 for Reactive.
                // If nothing is selected, -1 is stored and no branch below runs, so nothing is
                // sent.
                IniHelper.getInstance().setConfig("Lighting", "Effect", (LvEffect.SelectedIndex == 3 ? 4 : LvEffect.SelectedIndex).ToString());

                EffectModeData effectModedata = null;

                effectModedata = new EffectModeData();

                if (LvEffect.SelectedIndex == 0)
                {
                    // The radio buttons are tested from 75% down to 0%. The final else covers 100%
                    // and also the case where no button in the group is checked, both stored as
                    // level 4.
                    if ((bool)RBtnStaticBrightness_75.IsChecked)
                    { 
                        effectModedata.byteBrightness = 3; 
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (3).ToString());
                    }
                    else if ((bool)RBtnStaticBrightness_50.IsChecked)
                    { 
                        effectModedata.byteBrightness = 2;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (2).ToString());
                    }
                    else if ((bool)RBtnStaticBrightness_25.IsChecked) 
                    {
                        effectModedata.byteBrightness = 1;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (1).ToString());
                    }
                    else if ((bool)RBtnStaticBrightness_0.IsChecked) 
                    {
                        effectModedata.byteBrightness = 0;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (0).ToString());
                    }
                    else 
                    {
                        effectModedata.byteBrightness = 4;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (4).ToString());
                    }


                    // getValue results outside 0 to 255 make Convert.ToByte throw before the INI
                    // color keys or the device are touched. By then Effect and Brightness have
                    // already been written.
                    effectModedata.byteColorR = Convert.ToByte(UcStaticColorR.getValue());
                    effectModedata.byteColorG = Convert.ToByte(UcStaticColorG.getValue());
                    effectModedata.byteColorB = Convert.ToByte(UcStaticColorB.getValue());
                    IniHelper.getInstance().setConfig("Lighting", "ColorR", UcStaticColorR.getValue().ToString());
                    IniHelper.getInstance().setConfig("Lighting", "ColorG", UcStaticColorG.getValue().ToString());
                    IniHelper.getInstance().setConfig("Lighting", "ColorB", UcStaticColorB.getValue().ToString());

                    // Static is sent as effect 0, the same number stored in the INI.
                    effectModedata.byteSelectedEffect = Convert.ToByte(0);
                    Interface.getInstance().setEffect(0, effectModedata);
                }
                else if (LvEffect.SelectedIndex == 1)
                {
                    // Same brightness mapping as the Static branch, read from the Breathing radio
                    // buttons.
                    if ((bool)RBtnBreathingBrightness_75.IsChecked)
                    { 
                        effectModedata.byteBrightness = 3;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (3).ToString());
                    }
                    else if ((bool)RBtnBreathingBrightness_50.IsChecked) 
                    { 
                        effectModedata.byteBrightness = 2;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (2).ToString());
                    }
                    else if ((bool)RBtnBreathingBrightness_25.IsChecked)
                    {
                        effectModedata.byteBrightness = 1;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (1).ToString());
                    }
                    else if ((bool)RBtnBreathingBrightness_0.IsChecked)
                    {
                        effectModedata.byteBrightness = 0;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (0).ToString());
                    }
                    else
                    { 
                        effectModedata.byteBrightness = 4;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (4).ToString());
                    }

                    // The Breathing color is taken from its own three controls. The INI has only
                    // one ColorR/G/B set, so saving one effect overwrites the color stored for any
                    // other.
                    effectModedata.byteColorR = Convert.ToByte(UcBreathingColorR.getValue());
                    effectModedata.byteColorG = Convert.ToByte(UcBreathingColorG.getValue());
                    effectModedata.byteColorB = Convert.ToByte(UcBreathingColorB.getValue());
                    IniHelper.getInstance().setConfig("Lighting", "ColorR", UcBreathingColorR.getValue().ToString());
                    IniHelper.getInstance().setConfig("Lighting", "ColorG", UcBreathingColorG.getValue().ToString());
                    IniHelper.getInstance().setConfig("Lighting", "ColorB", UcBreathingColorB.getValue().ToString());

                    // Breathing is sent as effect 1, matching its list index.
                    effectModedata.byteSelectedEffect = Convert.ToByte(1);
                    Interface.getInstance().setEffect(1, effectModedata);
                }
                else if (LvEffect.SelectedIndex == 2)
                {
                    // Same brightness mapping, read from the Color Cycle radio buttons.
                    if ((bool)RBtnColorCycleBrightness_75.IsChecked)
                    { 
                        effectModedata.byteBrightness = 3;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (3).ToString());
                    }
                    else if ((bool)RBtnColorCycleBrightness_50.IsChecked) 
                    { 
                        effectModedata.byteBrightness = 2;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (2).ToString());
                    }
                    else if ((bool)RBtnColorCycleBrightness_25.IsChecked) 
                    {
                        effectModedata.byteBrightness = 1;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (1).ToString());
                    }
                    else if ((bool)RBtnColorCycleBrightness_0.IsChecked) 
                    {
                        effectModedata.byteBrightness = 0;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (0).ToString());
                    }
                    else 
                    {
                        effectModedata.byteBrightness = 4;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (4).ToString());
                    }


                    // Color Cycle always sends and stores 0,0,0, whatever the panel's inputs show.
                    effectModedata.byteColorR = Convert.ToByte(0);
                    effectModedata.byteColorG = Convert.ToByte(0);
                    effectModedata.byteColorB = Convert.ToByte(0);
                    IniHelper.getInstance().setConfig("Lighting", "ColorR", (0).ToString());
                    IniHelper.getInstance().setConfig("Lighting", "ColorG", (0).ToString());
                    IniHelper.getInstance().setConfig("Lighting", "ColorB", (0).ToString());

                    // Color Cycle is sent as effect 2.
                    effectModedata.byteSelectedEffect = Convert.ToByte(2);
                    Interface.getInstance().setEffect(2, effectModedata);
                }
                else if (LvEffect.SelectedIndex == 3)
                {
                    // Same brightness mapping, read from the Reactive radio buttons.
                    if ((bool)RBtnReactiveBrightness_75.IsChecked)
                    { 
                        effectModedata.byteBrightness = 3;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (3).ToString());
                    }
                    else if ((bool)RBtnReactiveBrightness_50.IsChecked) 
                    { 
                        effectModedata.byteBrightness = 2;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (2).ToString());
                    }
                    else if ((bool)RBtnReactiveBrightness_25.IsChecked) 
                    {
                        effectModedata.byteBrightness = 1;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (1).ToString());
                    }
                    else if ((bool)RBtnReactiveBrightness_0.IsChecked) 
                    {
                        effectModedata.byteBrightness = 0;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (0).ToString());
                    }
                    else
                    {
                        effectModedata.byteBrightness = 4;
                        IniHelper.getInstance().setConfig("Lighting", "Brightness", (4).ToString());
                    }

                    // The Reactive color goes through the same byte conversion, with the same 0 to
                    // 255 limit as the Static branch.
                    effectModedata.byteColorR = Convert.ToByte(UcReactiveColorR.getValue());
                    effectModedata.byteColorG = Convert.ToByte(UcReactiveColorG.getValue());
                    effectModedata.byteColorB = Convert.ToByte(UcReactiveColorB.getValue());
                    IniHelper.getInstance().setConfig("Lighting", "ColorR", UcReactiveColorR.getValue().ToString());
                    IniHelper.getInstance().setConfig("Lighting", "ColorG", UcReactiveColorG.getValue().ToString());
                    IniHelper.getInstance().setConfig("Lighting", "ColorB", UcReactiveColorB.getValue().ToString());

                    // Reactive is sent to the device as effect 4, the number written to the INI
                    // "Effect" key above.
                    effectModedata.byteSelectedEffect = Convert.ToByte(4);
                    Interface.getInstance().setEffect(4, effectModedata);
                }
            }
        }
        #endregion

        #region Button Event
        private void Button_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;

            // Default only resets the UI, so Save is enabled to let the user persist the reset
            // values.
            if (button == BtnDefault)
            {
                DefaultEffect();
                BtnSave.IsEnabled = true;
            }
            else if (button == BtnSave)
            {
                // After sending, Save is disabled until some handler reports a new change.
                SaveEffect();
                BtnSave.IsEnabled = false;
            }
        }

        private void rgbButton_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;

            // Each preset button writes a pure channel at 255. While R, G and B are set one at a
            // time, the suppress flag on the R control stops the panel's TextChanged handler from
            // reverting the in-between colors. That handler reads only the R control's flag, so
            // setting it there covers all three writes.
            if (button == StaticImglight_r)
            {
                UcStaticColorR.bDoNotTriggerTextChange = true;
                UcStaticColorR.setValue(255);
                UcStaticColorG.setValue(0);
                UcStaticColorB.setValue(0);
                // The flag is cleared only after B is set, so no revert is applied to the preset's
                // final color.
                UcStaticColorR.bDoNotTriggerTextChange = false;
            }
            else if (button == StaticImglight_g)
            {
                UcStaticColorR.bDoNotTriggerTextChange = true;
                UcStaticColorR.setValue(0);
                UcStaticColorG.setValue(255);
                UcStaticColorB.setValue(0);
                UcStaticColorR.bDoNotTriggerTextChange = false;
            }
            else if (button == StaticImglight_b)
            {
                UcStaticColorR.bDoNotTriggerTextChange = true;
                UcStaticColorR.setValue(0);
                UcStaticColorG.setValue(0);
                UcStaticColorB.setValue(255);
                UcStaticColorR.bDoNotTriggerTextChange = false;
            }
            else if (button == BreathingImglight_r)
            {
                // Breathing presets use the same flag pattern on UcBreathingColorR.
                UcBreathingColorR.bDoNotTriggerTextChange = true;
                UcBreathingColorR.setValue(255);
                UcBreathingColorG.setValue(0);
                UcBreathingColorB.setValue(0);
                UcBreathingColorR.bDoNotTriggerTextChange = false;
            }
            else if (button == BreathingImglight_g)
            {
                UcBreathingColorR.bDoNotTriggerTextChange = true;
                UcBreathingColorR.setValue(0);
                UcBreathingColorG.setValue(255);
                UcBreathingColorB.setValue(0);
                UcBreathingColorR.bDoNotTriggerTextChange = false;
            }
            else if (button == BreathingImglight_b)
            {
                UcBreathingColorR.bDoNotTriggerTextChange = true;
                UcBreathingColorR.setValue(0);
                UcBreathingColorG.setValue(0);
                UcBreathingColorB.setValue(255);
                UcBreathingColorR.bDoNotTriggerTextChange = false;
            }
            else if (button == ReactiveImglight_r)
            {
                // Reactive presets use the same flag pattern on UcReactiveColorR.
                UcReactiveColorR.bDoNotTriggerTextChange = true;
                UcReactiveColorR.setValue(255);
                UcReactiveColorG.setValue(0);
                UcReactiveColorB.setValue(0);
                UcReactiveColorR.bDoNotTriggerTextChange = false;
            }
            else if (button == ReactiveImglight_g)
            {
                UcReactiveColorR.bDoNotTriggerTextChange = true;
                UcReactiveColorR.setValue(0);
                UcReactiveColorG.setValue(255);
                UcReactiveColorB.setValue(0);
                UcReactiveColorR.bDoNotTriggerTextChange = false;
            }
            else if (button == ReactiveImglight_b)
            {
                UcReactiveColorR.bDoNotTriggerTextChange = true;
                UcReactiveColorR.setValue(0);
                UcReactiveColorG.setValue(0);
                UcReactiveColorB.setValue(255);
                UcReactiveColorR.bDoNotTriggerTextChange = false;
            }
        }
        #endregion

        #region CheckBox Event
        private void AreaEffect_Checked(object sender, RoutedEventArgs e)
        {
            // The two area boxes act as a pair. Checking one unchecks the other and swaps the
            // visible canvas. Unchecking a box directly changes nothing else, which can leave both
            // unchecked; SaveEffect then takes the effect path.
            if (sender == CkAreaLogo)
            {
                if ((bool)CkAreaLogo.IsChecked)
                {
                    CkAreaDpi.IsChecked = false;

                    CvLogo.Visibility = Visibility.Visible;
                    CvDpi.Visibility = Visibility.Hidden;
                }
            }
            else if (sender == CkAreaDpi)
            {
                if ((bool)CkAreaDpi.IsChecked)
                {
                    CkAreaLogo.IsChecked = false;

                    CvLogo.Visibility = Visibility.Hidden;
                    CvDpi.Visibility = Visibility.Visible;
                }
            }
        }

        private void Dpi_Checked(object sender, RoutedEventArgs e)
        {
            // This is wired to both Checked and Unchecked of On and Off, so moving between them
            // runs it twice; either run marks the page dirty.
            BtnSave.IsEnabled = true;
        }
        #endregion

        #region Effect Event
        // Static
        private void Effect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // All four panels are hidden first, so exactly one is visible for indexes 0 to 3 and
            // none for -1.
            BtnSave.IsEnabled = true;

            CvStatic.Visibility = Visibility.Hidden;
            CvBreathing.Visibility = Visibility.Hidden;
            CvColorCycle.Visibility = Visibility.Hidden;
            CvReactive.Visibility = Visibility.Hidden;

            if (LvEffect.SelectedIndex == 0)
            {
                CvStatic.Visibility = Visibility.Visible;
            }
            // Breathing
            else if (LvEffect.SelectedIndex == 1)
            {
                CvBreathing.Visibility = Visibility.Visible;
            }
            // Color Cycle
            else if (LvEffect.SelectedIndex == 2)
            {
                CvColorCycle.Visibility = Visibility.Visible;
            }
            // Reactive
            else if (LvEffect.SelectedIndex == 3)
            {
                CvReactive.Visibility = Visibility.Visible;
            }
        }
        #endregion

        #region Brightness Event
        // Static
        private void StaticBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Also runs on Unchecked, so any move within the Static brightness group enables Save.
            BtnSave.IsEnabled = true;
        }
        #endregion

        #region Color UpDown Event
        // static
        private void StaticColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            // Save is enabled even when the change is then reverted. While the picker is writing
            // values, the check is skipped entirely.
            BtnSave.IsEnabled = true;
            if (m_bUsingStaticColorPicker)
                return;

            // A negative channel restores the whole last accepted color before the region test
            // runs.
            if (UcStaticColorR.getValue() < 0 ||
                UcStaticColorG.getValue() < 0 ||
                UcStaticColorB.getValue() < 0)
            {
                UcStaticColorR.setValue(m_iLastStaticColorR);
                UcStaticColorG.setValue(m_iLastStaticColorG);
                UcStaticColorB.setValue(m_iLastStaticColorB);
            }

            // RGBtoHSL maps the color to a point whose X and Y are tested against the picker's
            // triangle region.
            Point p = UcStaticColorPicker.RGBtoHSL(UcStaticColorR.getValue(), UcStaticColorG.getValue(), UcStaticColorB.getValue());

            // Each row's bounds are round((81.4 - Y) / 1.732) and round((Y + 81.404) / 1.732). At
            // Y = 0 both round to 47, so only X = 47 passes. At Y = 81.4 the range is 0 to 94. Y
            // must also lie within TriangleGrid.Height.
            if ((p.X >= Math.Round((81.4 - p.Y) / 1.732, 0) &&
                p.X <= Math.Round(((p.Y + 81.404) / 1.732), 0)) && 
                p.Y >= 0 && p.Y <= UcStaticColorPicker.TriangleGrid.Height)
            {
                // An accepted color becomes the new fallback for later reverts.
                m_iLastStaticColorR = UcStaticColorR.getValue();
                m_iLastStaticColorG = UcStaticColorG.getValue();
                m_iLastStaticColorB = UcStaticColorB.getValue();
            }
            else
            {
                // While a preset button is writing its three channels, an out-of-range in-between
                // color is left as is instead of being reverted.
                if(UcStaticColorR.bDoNotTriggerTextChange)
                    return;

                // Reverting calls setValue, which raises this handler again with the partly
                // restored values.
                UcStaticColorR.setValue(m_iLastStaticColorR);
                UcStaticColorG.setValue(m_iLastStaticColorG);
                UcStaticColorB.setValue(m_iLastStaticColorB);
            }
        }

        private void StaticColorPicker_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            BtnSave.IsEnabled = true;
            // The flag makes the three TextChanged events from these setValue calls skip
            // validation, and it is cleared right after.
            m_bUsingStaticColorPicker = true;

            // HSLtoRGB reads the picker's current selection, so the R, G and B inputs follow the
            // clicked point.
            ColorElements retColor = UcStaticColorPicker.HSLtoRGB();
            UcStaticColorR.setValue(Convert.ToInt32(retColor.R));
            UcStaticColorG.setValue(Convert.ToInt32(retColor.G));
            UcStaticColorB.setValue(Convert.ToInt32(retColor.B));

            m_bUsingStaticColorPicker = false;
        }

        private void StaticColorPicker_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Only drags with the left button held update the color; plain hovering is ignored.
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                return;

            // The flag is used the same way as on mouse down, so each drag step writes its color
            // without being reverted.
            m_bUsingStaticColorPicker = true;

            ColorElements retColor = UcStaticColorPicker.HSLtoRGB();
            UcStaticColorR.setValue(Convert.ToInt32(retColor.R));
            UcStaticColorG.setValue(Convert.ToInt32(retColor.G));
            UcStaticColorB.setValue(Convert.ToInt32(retColor.B));

            m_bUsingStaticColorPicker = false;
        }

        // Breathing
        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            BtnSave.IsEnabled = true;
        }

        private void BreathingColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            // This follows the Static handler step for step, using the Breathing controls, picker
            // and last-color fields.
            BtnSave.IsEnabled = true;
            if (m_bUsingBreathingColorPicker)
                return;

            if (UcBreathingColorR.getValue() < 0 ||
                UcBreathingColorG.getValue() < 0 ||
                UcBreathingColorB.getValue() < 0)
            {
                UcBreathingColorR.setValue(m_iLastBreathingColorR);
                UcBreathingColorG.setValue(m_iLastBreathingColorG);
                UcBreathingColorB.setValue(m_iLastBreathingColorB);
            }

            Point p = UcBreathingColorPicker.RGBtoHSL(UcBreathingColorR.getValue(), UcBreathingColorG.getValue(), UcBreathingColorB.getValue());

            // Same region bounds as the Static check, tested against the Breathing picker's
            // TriangleGrid height.
            if ((p.X >= Math.Round((81.4 - p.Y) / 1.732, 0) &&
                p.X <= Math.Round(((p.Y + 81.404) / 1.732), 0)) &&
                p.Y >= 0 && p.Y <= UcBreathingColorPicker.TriangleGrid.Height)
            {
                m_iLastBreathingColorR = UcBreathingColorR.getValue();
                m_iLastBreathingColorG = UcBreathingColorG.getValue();
                m_iLastBreathingColorB = UcBreathingColorB.getValue();
            }
            else
            {
                // The flag read here belongs to UcBreathingColorR, which rgbButton_Click sets for
                // Breathing presets.
                if (UcBreathingColorR.bDoNotTriggerTextChange)
                    return;

                UcBreathingColorR.setValue(m_iLastBreathingColorR);
                UcBreathingColorG.setValue(m_iLastBreathingColorG);
                UcBreathingColorB.setValue(m_iLastBreathingColorB);
            }
            

        }

        private void BreathingColorPicker_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            BtnSave.IsEnabled = true;
            // The Breathing picker flag suppresses validation while the three channels are
            // written.
            m_bUsingBreathingColorPicker = true;
            ColorElements retColor = UcBreathingColorPicker.HSLtoRGB();
            UcBreathingColorR.setValue(Convert.ToInt32(retColor.R));
            UcBreathingColorG.setValue(Convert.ToInt32(retColor.G));
            UcBreathingColorB.setValue(Convert.ToInt32(retColor.B));
            m_bUsingBreathingColorPicker = false;
        }

        private void BreathingColorPicker_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Drag updates for Breathing happen only while the left button is held.
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                return;

            m_bUsingBreathingColorPicker = true;
            ColorElements retColor = UcBreathingColorPicker.HSLtoRGB();
            UcBreathingColorR.setValue(Convert.ToInt32(retColor.R));
            UcBreathingColorG.setValue(Convert.ToInt32(retColor.G));
            UcBreathingColorB.setValue(Convert.ToInt32(retColor.B));
            m_bUsingBreathingColorPicker = false;
        }

        // Color Cycle
        private void ColorCycleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Marks the page dirty on any change in the Color Cycle brightness group.
            BtnSave.IsEnabled = true;
        }

        // Reactive
        private void ReactiveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            // Marks the page dirty on any change in the Reactive brightness group.
            BtnSave.IsEnabled = true;
        }

        private void ReactiveColorNumUpDown_TextChanged(object Sender, TextChangedEventArgs e)
        {
            // This follows the Static handler step for step, using the Reactive controls, picker
            // and last-color fields.
            BtnSave.IsEnabled = true;
            if (m_bUsingReactiveColorPicker)
                return;

            if (UcReactiveColorR.getValue() < 0 ||
                UcReactiveColorG.getValue() < 0 ||
                UcReactiveColorB.getValue() < 0)
            {
                UcReactiveColorR.setValue(m_iLastReactiveColorR);
                UcReactiveColorG.setValue(m_iLastReactiveColorG);
                UcReactiveColorB.setValue(m_iLastReactiveColorB);
            }

            Point p = UcReactiveColorPicker.RGBtoHSL(UcReactiveColorR.getValue(), UcReactiveColorG.getValue(), UcReactiveColorB.getValue());

            // Same region bounds as the Static check, tested against the Reactive picker's
            // TriangleGrid height.
            if ((p.X >= Math.Round((81.4 - p.Y) / 1.732, 0) &&
                p.X <= Math.Round(((p.Y + 81.404) / 1.732), 0)) &&
                p.Y >= 0 && p.Y <= UcReactiveColorPicker.TriangleGrid.Height)
            {
                m_iLastReactiveColorR = UcReactiveColorR.getValue();
                m_iLastReactiveColorG = UcReactiveColorG.getValue();
                m_iLastReactiveColorB = UcReactiveColorB.getValue();
            }
            else
            {
                // The flag read here belongs to UcReactiveColorR, which rgbButton_Click sets for
                // Reactive presets.
                if (UcReactiveColorR.bDoNotTriggerTextChange)
                    return;

                UcReactiveColorR.setValue(m_iLastReactiveColorR);
                UcReactiveColorG.setValue(m_iLastReactiveColorG);
                UcReactiveColorB.setValue(m_iLastReactiveColorB);
            }

            // The second enable repeats the one at the top, so Save stays enabled after a revert
            // too.
            BtnSave.IsEnabled = true;
        }

        private void ReactiveColorPicker_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            BtnSave.IsEnabled = true;
            // The Reactive picker flag suppresses validation while the three channels are written.
            m_bUsingReactiveColorPicker = true;
            ColorElements retColor = UcReactiveColorPicker.HSLtoRGB();
            UcReactiveColorR.setValue(Convert.ToInt32(retColor.R));
            UcReactiveColorG.setValue(Convert.ToInt32(retColor.G));
            UcReactiveColorB.setValue(Convert.ToInt32(retColor.B));
            m_bUsingReactiveColorPicker = false;

            // Save is enabled again after the writes; the page stays dirty either way.
            BtnSave.IsEnabled = true;
        }

        private void ReactiveColorPicker_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                return;

            // Drag steps on the Reactive picker use the same flag pattern as on mouse down.
            m_bUsingReactiveColorPicker = true;
            ColorElements retColor = UcReactiveColorPicker.HSLtoRGB();
            UcReactiveColorR.setValue(Convert.ToInt32(retColor.R));
            UcReactiveColorG.setValue(Convert.ToInt32(retColor.G));
            UcReactiveColorB.setValue(Convert.ToInt32(retColor.B));
            m_bUsingReactiveColorPicker = false;
        }
        #endregion
    }
}
