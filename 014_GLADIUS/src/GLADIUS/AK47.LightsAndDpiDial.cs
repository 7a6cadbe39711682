using System;
using EEPROM;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互動邏輯
    /// </summary>
    public partial class AK47 : Window
    {
        private void Delete_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            MainPage.LabelSet.BackGround(Delete, new Uri("pack://application:,,,/OBSALIX;component/Resources/delete_n.png", UriKind.Absolute));
        }

        private void Delete_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Delete, new Uri("pack://application:,,,/OBSALIX;component/Resources/delete_d.png", UriKind.Absolute));
        }

        private void Delete_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The last remaining profile cannot be deleted, and the user gets message Text056
            // instead. With no profiles at all, the loop below finds nothing.
            if (GList.Children.Count == 1)
            {
                MainPage.Language.MessageText = MainPage.Language.Text056;
                openpop();
                return;
            }
            RadioButton RadioButtonTem = new RadioButton();
            // Every child of GList is cast to RadioButton and IsChecked is read with .Value. So
            // the list must hold only radio buttons with a definite checked state. If none is
            // checked, nothing is deleted.
            for (int ii = 0; GList.Children.Count > ii; ii++)
            {
                RadioButtonTem = null;
                RadioButtonTem = (RadioButton)GList.Children[ii];
                if (RadioButtonTem.IsChecked.Value)
                {
                    // The file name is rebuilt from the button's ToolTip, so ToolTip must hold the
                    // bare profile name and ProfileFolder must end with a path separator.
                    // File.Delete does not throw when the file is already gone.
                    System.IO.File.Delete(ProfileFolder + RadioButtonTem.ToolTip + ".pof");
                    // ListProfile rebuilds GList, so the loop must stop right after it; carrying
                    // on would walk the new children.
                    ListProfile();
                    RadioButtonTem = null;
                    break;
                }
            }
            MainPage.LabelSet.BackGround(Delete, new Uri("pack://application:,,,/OBSALIX;component/Resources/delete_n.png", UriKind.Absolute));
        }

        private void Browser_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Leaves the event unhandled so it keeps routing up to the parent's handlers, such as
            // the dial grid's.
            e.Handled = false;
        }

        private void Browser_MouseEnter(object sender, MouseEventArgs e)
        {
            // Mouse.OverrideCursor applies to the whole application. Each enter handler is
            // therefore paired with a leave handler that sets it back to Arrow.
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(Browser, new Uri("pack://application:,,,/OBSALIX;component/Resources/browse_o.png", UriKind.Absolute));
        }

        private void Browser_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            MainPage.LabelSet.BackGround(Browser, new Uri("pack://application:,,,/OBSALIX;component/Resources/browse_n.png", UriKind.Absolute));
        }

        private void Browser_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Browser, new Uri("pack://application:,,,/OBSALIX;component/Resources/browse_d.png", UriKind.Absolute));
        }

        private void Browser_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clearing FileName first means a cancelled dialog leaves it empty, so nothing is
            // copied.
            OpenFolder.FileName = "";
            OpenFolder.InitialDirectory = ProfileFolder;
            OpenFolder.Filter = "Profile File(*.Pof)|*.pof";
            OpenFolder.ShowDialog();
            if (OpenFolder.FileName != string.Empty)
            {
                try
                {
                    // The imported file keeps its own name and overwrites any profile of that
                    // name. Copy failures are reported to the user and the list is then refreshed.
                    System.IO.File.Copy(OpenFolder.FileName, $"{ProfileFolder}{OpenFolder.SafeFileName}", true);
                }
                catch(SystemException ex){ MessageBox.Show(ex.Message); }
                
            }
            // Runs even when the dialog was cancelled.
            ListProfile();
            MainPage.LabelSet.BackGround(Browser, new Uri("pack://application:,,,/OBSALIX;component/Resources/browse_n.png", UriKind.Absolute));
        }

        private void List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {

        }

        private void Window_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void MouseBr_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void MouseBr_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(MouseBr, new Uri("pack://application:,,,/OBSALIX;component/Resources/browse_o.png", UriKind.Absolute));
        }

        private void MouseBr_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            MainPage.LabelSet.BackGround(MouseBr, new Uri("pack://application:,,,/OBSALIX;component/Resources/browse_n.png", UriKind.Absolute));
        }

        private void MouseBr_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(MouseBr, new Uri("pack://application:,,,/OBSALIX;component/Resources/browse_d.png", UriKind.Absolute));
        }

        private void MouseBr_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(MouseBr, new Uri("pack://application:,,,/OBSALIX;component/Resources/browse_n.png", UriKind.Absolute));
        }

        private void LightBR_RADIO_Checked(object sender, RoutedEventArgs e)
        {
            // Checked can fire during XAML loading before these fields exist, and this check skips
            // that call. The mode byte is written only while the logo light is on. Picking a mode
            // with the light off leaves the profile unchanged but still enables saving.
            if (LightBR_RADIO != null && SignLight != null)
            {
                if (SignLight.IsChecked == true)
                {
                    // Byte 19 holds the light mode: 2 for this option, 1 for the other.
                    EEPROMAddress.ProfileData[19 + 0] = 2;
                }
                if (!Pagechange) SaveButtonEN();
            }
        }

        private void LightBR_ST_Checked(object sender, RoutedEventArgs e)
        {
            if (LightBR_ST != null && SignLight != null)
            {
                if (SignLight.IsChecked == true)
                {
                    EEPROMAddress.ProfileData[19 + 0] = 1;
                }
                if (!Pagechange) SaveButtonEN();
            }
        }
        private void WheelLight_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void DPILight_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void SignLight_Checked(object sender, RoutedEventArgs e)
        {

            // Until LightBR_RADIO is assigned during loading, this handler does nothing.
            if (LightBR_RADIO != null)
            {
                MainPage.LabelSet.BackGround(RL1, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(195, 195, 195)));
                MainPage.LabelSet.BackGround(RL, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(135, 35, 29)));
                if (LightBR_RADIO.IsChecked == true)
                {
                    EEPROMAddress.ProfileData[19 + 0] = 2;
                    try
                    {
                        // Byte 20 holds brightness as 85 per level (85, 170 and 255 for levels 1
                        // to 3). A 0 shows level 1, and any other value leaves the slider where it
                        // is.
                        if (EEPROMAddress.ProfileData[19 + 1] != 0)
                        {
                            switch (EEPROMAddress.ProfileData[19 + 1])
                            {
                                case 85:
                                    BRIGHTNESSSlider.Value = 1;
                                    break;
                                case 170:
                                    BRIGHTNESSSlider.Value = 2;
                                    break;
                                case 255:
                                    BRIGHTNESSSlider.Value = 3;
                                    break;
                            }
                        }
                        else
                        {
                            BRIGHTNESSSlider.Value = 1;
                        }
                    }
                    catch (SystemException)
                    {
                    }
                }
                else if (LightBR_ST.IsChecked == true)
                {
                    EEPROMAddress.ProfileData[19 + 0] = 1;
                    try
                    {
                        if (EEPROMAddress.ProfileData[19 + 1] != 0)
                        {
                            switch (EEPROMAddress.ProfileData[19 + 1])
                            {
                                case 85:
                                    BRIGHTNESSSlider.Value = 1;
                                    break;
                                case 170:
                                    BRIGHTNESSSlider.Value = 2;
                                    break;
                                case 255:
                                    BRIGHTNESSSlider.Value = 3;
                                    break;
                            }
                        }
                        else
                        {
                            BRIGHTNESSSlider.Value = 1;
                        }
                    }
                    catch (SystemException)
                    {
                    }
                }
                else
                {
                    // With neither mode selected the light is switched back off. That raises
                    // SignLight_Unchecked, which resets the slider and may enable saving, so this
                    // handler returns without doing so itself.
                    SignLight.IsChecked = false;
                    return;
                }
                if (!Pagechange) SaveButtonEN();
            }
        }

        private void WheelLight_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void DPILight_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void SignLight_Unchecked(object sender, RoutedEventArgs e)
        {
            // Turning the light off swaps the two highlight colours back and drops the brightness
            // slider to 0.
            MainPage.LabelSet.BackGround(RL1, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(135, 35, 29)));
            MainPage.LabelSet.BackGround(RL, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(195, 195, 195)));
            try
            {
                BRIGHTNESSSlider.Value = 0;
            }
            catch (SystemException)
            {
            }
            if (!Pagechange) SaveButtonEN();
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        private void Slider_DPI1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void asd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Cycle1(Label Control, double R)
        {
        }

        /// <summary>
        /// Maps the dial angle, truncated to whole degrees, to a ring image. Bands are 8 to 13
        /// degrees wide. Angles under 133 leave the current image unchanged, and 360 is the highest
        /// value R can reach.
        /// </summary>
        private void Cycle2(Label Control, double R)
        {
            switch ((int)R)
            {
                case 133: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle0.png", UriKind.Absolute), Color1); break;
                case 134:
                case 135:
                case 136:
                case 137:
                case 138:
                case 139:
                case 140:
                case 141: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle2.png", UriKind.Absolute), Color1); break;
                case 142:
                case 143:
                case 144:
                case 145:
                case 146:
                case 147:
                case 148:
                case 149: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle3.png", UriKind.Absolute), Color1); break;
                case 150:
                case 151:
                case 152:
                case 153:
                case 154:
                case 155:
                case 156:
                case 157: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle4.png", UriKind.Absolute), Color1); break;
                case 158:
                case 159:
                case 160:
                case 161:
                case 162:
                case 163:
                case 164:
                case 165: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle5.png", UriKind.Absolute), Color1); break;
                case 166:
                case 167:
                case 168:
                case 169:
                case 170:
                case 171:
                case 172:
                case 173: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle6.png", UriKind.Absolute), Color1); break;
                case 174:
                case 175:
                case 176:
                case 177:
                case 178:
                case 179:
                case 180:
                case 181: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle7.png", UriKind.Absolute), Color1); break;
                case 182:
                case 183:
                case 184:
                case 185:
                case 186:
                case 187:
                case 188:
                case 189: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle8.png", UriKind.Absolute), Color1); break;
                case 190:
                case 191:
                case 192:
                case 193:
                case 194:
                case 195:
                case 196:
                case 197:
                case 198:
                case 199: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle9.png", UriKind.Absolute), Color1); break;
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle10.png", UriKind.Absolute), Color1); break;
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle11.png", UriKind.Absolute), Color1); break;
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle12.png", UriKind.Absolute), Color1); break;
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle13.png", UriKind.Absolute), Color1); break;
                case 235:
                case 236:
                case 237:
                case 238:
                case 239:
                case 240:
                case 241:
                case 242:
                case 243:
                case 244: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle14.png", UriKind.Absolute), Color1); break;
                case 245:
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle15.png", UriKind.Absolute), Color1); break;
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle16.png", UriKind.Absolute), Color1); break;
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle17.png", UriKind.Absolute), Color1); break;
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle18.png", UriKind.Absolute), Color1); break;
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle19.png", UriKind.Absolute), Color1); break;
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle20.png", UriKind.Absolute), Color1); break;
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle21.png", UriKind.Absolute), Color1); break;
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle22.png", UriKind.Absolute), Color1); break;
                case 327:
                case 328:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle23.png", UriKind.Absolute), Color1); break;
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle24.png", UriKind.Absolute), Color1); break;
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 353: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle25.png", UriKind.Absolute), Color1); break;
                case 354:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360: MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle26.png", UriKind.Absolute), Color1); break;
            }
        }

        /// <summary>
        /// Shared by both dials. The sender grid's Name picks which text, knob and profile bytes
        /// change. A grid with any other name changes nothing but still enables saving.
        /// </summary>
        private void DPI1Set(object sender)
        {
            var Grid = (Grid)sender;
            XY = Mouse.GetPosition(Grid);
            // Atan2 gives -180 to 180 degrees after scaling, so adding 180 puts R between 0 and
            // 360. R is the direction between the point (x, y) and the pointer in this grid, and
            // every test below compares against that range.
            double R = Math.Atan2((y - XY.Y), (x - XY.X)) / Math.PI * 180 + 180;
            // Angles strictly between R1 and R2 are the dial's dead gap and are ignored. An angle
            // exactly equal to R1 or R2 is not caught here and falls through to the branches
            // below.
            if (R > R1 && R < R2) return;
            // Below R1 the pointer has wrapped past 360, so 360 is added to measure the distance
            // from R2 around the top of the circle.
            if (R < R1)
            {
                double D = R + 360 - R2;
                // S is degrees per step: the live arc (360 minus the gap) split into 128 steps.
                // For example, if the gap were 104 degrees, S = 256 / 128 = 2.
                double S = (360 - (R2 - R1)) / 128d;
                // The cast truncates, and the +1 makes the first step 1 rather than 0. Continuing
                // the example, a pointer 10 degrees past R2 gives D = 10, so 10 / 2 + 1 = 6, shown
                // as 300.
                byte Angle = (byte)(D / S + 1);
                // Step 128 is the top of the dial. Anything beyond it is rejected so the byte
                // written to the profile stays at most 128. Only this branch has the check.
                if (Angle > 128) return;
                if (Grid.Name == "DPI1")
                {
                    // The displayed value is the step times 50, so step 16 shows 800 and step 128
                    // shows 6400.
                    DPIV.Text = (Angle * 50).ToString();
                    RotateTransform transform = new RotateTransform(R);
                    Cycle1(DPIC1, R);
                    asd.RenderTransform = transform;
                    // Both bytes of the pair always get the same step. A change that writes only
                    // one of them leaves the pair unequal.
                    EEPROMAddress.ProfileData[4 + 0] = Angle; EEPROMAddress.ProfileData[4 + 1] = Angle;
                }
                else if (Grid.Name == "DPI2")
                {
                    DPIV1.Text = (Angle * 50).ToString();
                    RotateTransform transform = new RotateTransform(R);
                    Cycle1(DPIC2, R);
                    asd1.RenderTransform = transform;
                    EEPROMAddress.ProfileData[6 + 0] = Angle; EEPROMAddress.ProfileData[6 + 1] = Angle;
                }
            }
            else
            {
                double D = R - R2;
                double S = (360 - (R2 - R1)) / 128d;
                byte Angle = (byte)(D / S + 1);
                if (Grid.Name == "DPI1")
                {
                    DPIV.Text = (Angle * 50).ToString();
                    RotateTransform transform = new RotateTransform(R);
                    Cycle2(DPIC1, R);
                    asd.RenderTransform = transform;
                    EEPROMAddress.ProfileData[4 + 0] = Angle; EEPROMAddress.ProfileData[4 + 1] = Angle;
                }
                else if (Grid.Name == "DPI2")
                {
                    DPIV1.Text = (Angle * 50).ToString();
                    RotateTransform transform = new RotateTransform(R);
                    Cycle2(DPIC2, R);
                    asd1.RenderTransform = transform;
                    EEPROMAddress.ProfileData[6 + 0] = Angle; EEPROMAddress.ProfileData[6 + 1] = Angle;
                }
            }
            // Unlike the slider and light handlers, this enables saving without checking
            // Pagechange.
            SaveButtonEN();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DPI1Set(sender);
        }

        private void DPI1_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging updates only while the knob flag is set. The flag is set when the knob is
            // pressed and cleared on release or when the pointer leaves the knob.
            if (DPI1mouseisdown == true)
            {
                DPI1Set(sender);
            }
        }

        private void asd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DPI1mouseisdown = true;
        }

        private void asd_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DPI1mouseisdown = false;
        }

        private void asd_MouseMove(object sender, MouseEventArgs e)
        {
            if (DPI1mouseisdown == true)
            {
                asd.Margin = new Thickness(asd.Margin.Left, asd.Margin.Top, asd.Margin.Right, asd.Margin.Bottom);
            }
        }

        private void asd_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            // Leaving the knob ends the drag even while the button is still held, so a drag that
            // outruns the knob stops updating.
            DPI1mouseisdown = false;
        }

        private void DPIV_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Slider_ValueChanged_1(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // ValueChanged can fire while the XAML is still loading, before this named field is
            // assigned, so the null check skips that early call.
            if (Pollslider != null)
            {
                // Truncating snaps the slider to whole positions. Assigning Value here raises
                // ValueChanged once more with the whole number, and that nested pass writes the
                // same byte again.
                Pollslider.Value = (int)Pollslider.Value;
                // The codes are not in order of position: positions 6 and 5 write 0 and 16, and
                // positions 4 down to 1 write 1, 2, 4, 8. Keep the table rather than computing the
                // code from the position. A position outside 1 to 6 writes nothing but still
                // enables saving.
                switch ((int)Pollslider.Value)
                {
                    case 6:
                        EEPROMAddress.ProfileData[0] = 0; //op0 w
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB9.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz2000.png", UriKind.Absolute), Color1);
                        break;
                    case 5:
                        EEPROMAddress.ProfileData[0] = 16; //op0 w
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB8-8.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz1500.png", UriKind.Absolute), Color1);
                        break;
                    case 4:
                        EEPROMAddress.ProfileData[0] = 1; //op0 w
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB6-6.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz1000.png", UriKind.Absolute), Color1);
                        break;
                    case 3:
                        EEPROMAddress.ProfileData[0] = 2; //op0 w
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB4-4.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz500.png", UriKind.Absolute), Color1);
                        break;
                    case 2:
                        EEPROMAddress.ProfileData[0] = 4; //op0 w
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB2 -2.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz250.png", UriKind.Absolute), Color1);
                        break;
                    case 1:
                        EEPROMAddress.ProfileData[0] = 8; //op0 w
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB0-0.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz125.png", UriKind.Absolute), Color1);
                        break;
                }
                // While Pagechange is set the save button is not enabled, so values applied during
                // that time do not mark the profile as changed.
                if (!Pagechange) SaveButtonEN();
            }
        }

        private void Angelslider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (Angelslider != null && AngelL != null)
            {
                Angelslider.Value = (int)Angelslider.Value;
                // Byte 1 is 128 plus the position: position 1 writes 129 and position 10 writes
                // 138. Positions outside 1 to 10 write nothing.
                switch ((int)Angelslider.Value)
                {
                    case 1:
                        EEPROMAddress.ProfileData[1] = 129; //op1 w
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB0.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel1.png", UriKind.Absolute), Color1);
                        break;
                    case 2:
                        EEPROMAddress.ProfileData[1] = 130; //op1 w
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel2.png", UriKind.Absolute), Color1);
                        break;
                    case 3:
                        EEPROMAddress.ProfileData[1] = 131; //op1 w
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB2.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel3.png", UriKind.Absolute), Color1);
                        break;
                    case 4:
                        EEPROMAddress.ProfileData[1] = 132; //op1 w
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB3.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel4.png", UriKind.Absolute), Color1);
                        break;
                    case 5:
                        EEPROMAddress.ProfileData[1] = 133; //op1 w
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB4.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel5.png", UriKind.Absolute), Color1);
                        break;
                    case 6:
                        EEPROMAddress.ProfileData[1] = 134; //op1 w
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB5.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel6.png", UriKind.Absolute), Color1);
                        break;
                    case 7:
                        EEPROMAddress.ProfileData[1] = 135; //op1 w
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB6.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel7.png", UriKind.Absolute), Color1);
                        break;
                    case 8:
                        EEPROMAddress.ProfileData[1] = 136; //op1 w
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB7.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel8.png", UriKind.Absolute), Color1);
                        break;
                    case 9:
                        EEPROMAddress.ProfileData[1] = 137; //op1 w
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB8.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel9.png", UriKind.Absolute), Color1);
                        break;
                    case 10:
                        EEPROMAddress.ProfileData[1] = 138; //op1 w
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB9.png", UriKind.Absolute));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel10.png", UriKind.Absolute), Color1);
                        break;
                }
                if (!Pagechange) SaveButtonEN();
            }
        }

    }
}
