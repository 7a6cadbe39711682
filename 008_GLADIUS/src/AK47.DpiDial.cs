using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GLADIUS.Lib;


namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互動邏輯
    /// </summary>
    public partial class AK47 : Window
    {
        /// <summary>
        /// Picks the ring artwork for angles from 133 to 360 degrees, in bands of six to thirteen
        /// degrees. The angle is truncated first, so 133.9 counts as 133. Angles outside this range
        /// leave the label's background unchanged.
        /// </summary>
        private void Cycle2(Label Control,double R)
        {
            switch ((int)R)
            {
                case 133:
                    // Only 133 gets the first image. The next band starts at image 2, so image 1
                    // is never chosen here.
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle0.png"), Color1);
                     break;
                case 134:
                case 135:
                case 136:
                case 137:
                case 138:
                case 139:
                case 140:
                case 141:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle2.png"), Color1);
                    break;
                case 142:
                case 143:
                case 144:
                case 145:
                case 146:
                case 147:
                case 148:
                case 149:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle3.png"), Color1);
                    break;
                case 150:
                case 151:
                case 152:
                case 153:
                case 154:
                case 155:
                case 156:
                case 157:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle4.png"), Color1);
                    break;
                case 158:
                case 159:
                case 160:
                case 161:
                case 162:
                case 163:
                case 164:
                case 165:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle5.png"), Color1);
                    break;
                case 166:
                case 167:
                case 168:
                case 169:
                case 170:
                case 171:
                case 172:
                case 173:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle6.png"), Color1);
                    break;
                case 174:
                case 175:
                case 176:
                case 177:
                case 178:
                case 179:
                case 180:
                case 181:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle7.png"), Color1);
                    break;
                case 182:
                case 183:
                case 184:
                case 185:
                case 186:
                case 187:
                case 188:
                case 189:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle8.png"), Color1);
                    break;
                case 190:
                case 191:
                case 192:
                case 193:
                case 194:
                case 195:
                case 196:
                case 197:
                case 198:
                case 199:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle9.png"), Color1);
                    break;
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle10.png"), Color1);
                    break;
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle11.png"), Color1);
                    break;
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle12.png"), Color1);
                    break;
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle13.png"), Color1);
                    break;
                case 235:
                case 236:
                case 237:
                case 238:
                case 239:
                case 240:
                case 241:
                case 242:
                case 243:
                case 244:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle14.png"), Color1);
                    break;
                case 245:
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle15.png"), Color1);
                    break;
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
                case 267:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle16.png"), Color1);
                    break;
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
                case 278:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle17.png"), Color1);
                    break;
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
                case 289:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle18.png"), Color1);
                    break;
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle19.png"), Color1);
                    break;
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle20.png"), Color1);
                    break;
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle21.png"), Color1);
                    break;
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle22.png"), Color1);
                    break;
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
                case 337:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle23.png"), Color1);
                    break;
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle24.png"), Color1);
                    break;
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 353:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle25.png"), Color1);
                    break;
                case 354:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle26.png"), Color1);
                    break;
            }
        }

        private void DPI1Set(object sender)
        {
            Grid image = (Grid)sender;
            XY = Mouse.GetPosition(image);

            // Direction from the point (x, y) to the pointer, in degrees. Atan2 gives the
            // direction from the pointer back to (x, y). Adding 180 turns it round and moves the
            // range from (-180, 180] to (0, 360], the scale that R1, R2 and the Cycle tables use.
            double angle = Math.Atan2(y - XY.Y, x - XY.X) / Math.PI * 180.0 + 180.0;

            // A pointer inside the gap between R1 and R2 is ignored, so the value, the artwork and
            // the save button stay as they are. Both ends are excluded, so R1 and R2 themselves
            // fall through to the branches below.
            if (angle > R1 && angle < R2)
            {
                return;
            }
            else if (angle <= R1)
            {
                // The pointer has wrapped past 360 back to the low angles, so the distance from R2
                // is counted through 0. For example, with R1 = 40 and R2 = 130, angle 20 gives i =
                // 20 + 360 - 130 = 250.
                double i = angle + 360 - R2;
                // The usable arc is the full circle minus the gap, split into 128 equal steps.
                // With a 90 degree gap each step is 270 / 128 = 2.109375 degrees.
                double Y = 360 - (R2 - R1);
                Y = Y / 128;
                // The step number is truncated and one is added, so indexes start at 1 at R2. In
                // the example, 250 / 2.109375 + 1 = 119.5, stored as 119 and shown as 5950.
                byte DPI_Index = (byte)(i / Y + 1);
                // Because angle stays at or below R1, i stays within the whole arc. This check keeps the
                // stored index within 1 to 128 at the arc's far end.
                if (DPI_Index > 128) return;
                if (image.Name == "DPI1")
                {
                    // The shown value is the index times 50, so indexes 1 to 128 show as 50 to
                    // 6400.
                    DPIV.Text = (DPI_Index * 50).ToString();
                    // The needle turns to the raw pointer angle while the stored index moves in
                    // whole steps, so the needle can rest between two values.
                    RotateTransform rotation2 = new RotateTransform(angle);
                    // Angles up to R1 are drawn by Cycle1, and angles from R2 upward by Cycle2.
                    Cycle1(DPIC1, angle);
                    asd.RenderTransform = rotation2;
                    // Both bytes of the pair receive the same index for this dial. The second dial
                    // writes bytes 6 and 7 the same way.
                    EEPROM.EEPROMAddress.ProfileData[4] = DPI_Index;
                    EEPROM.EEPROMAddress.ProfileData[5] = DPI_Index;
                }
                if (image.Name == "DPI2")
                {
                    DPIV1.Text = (DPI_Index * 50).ToString();
                    RotateTransform rotation2 = new RotateTransform(angle);
                    Cycle1(DPIC2, angle);
                    asd1.RenderTransform = rotation2;
                    EEPROM.EEPROMAddress.ProfileData[6] = DPI_Index;
                    EEPROM.EEPROMAddress.ProfileData[7] = DPI_Index;
                }
            }
            else
            {
                // Pointer at or above R2, so the distance from R2 is direct. With the example gap,
                // angle 200 gives i = 70 and 70 / 2.109375 + 1 = 34.2, stored as 34 and shown as
                // 1700.
                double i = angle - R2;
                double Y = 360 - (R2 - R1);
                Y = Y / 128;
                byte DPI_Index = (byte)(i / Y + 1);
                if (image.Name == "DPI1")
                {
                    DPIV.Text = (DPI_Index * 50).ToString();
                    RotateTransform rotation2 = new RotateTransform(angle);
                    Cycle2(DPIC1, angle);
                    asd.RenderTransform = rotation2;
                    EEPROM.EEPROMAddress.ProfileData[4] = DPI_Index;
                    EEPROM.EEPROMAddress.ProfileData[5] = DPI_Index;
                }
                if (image.Name == "DPI2")
                {
                    DPIV1.Text = (DPI_Index * 50).ToString();
                    RotateTransform rotation2 = new RotateTransform(angle);
                    Cycle2(DPIC2, angle);
                    asd1.RenderTransform = rotation2;
                    EEPROM.EEPROMAddress.ProfileData[6] = DPI_Index;
                    EEPROM.EEPROMAddress.ProfileData[7] = DPI_Index;
                }
            }
            // This runs for every angle outside the gap, even when the sender is neither DPI1 nor
            // DPI2.
            SaveButtonEN();
        }

 
        /// <summary>
        /// A click anywhere on the dial sets the value at once without starting a drag.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DPI1Set(sender);
        }

        private void DPI1_MouseMove(object sender, MouseEventArgs e)
        {
            // The dial follows the pointer only after a press on the needle image has set
            // DPI1mouseisdown.
            if (DPI1mouseisdown == true)
            {
                DPI1Set(sender);
            }
        }

        private void asd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image image = (Image)sender;
            double X = Mouse.GetPosition(image).X;
            // Only a press right of x = 61, in the needle image's own coordinates, starts a drag.
            // Presses nearer its left edge are ignored.
            if (X > 61)
            {
                DPI1mouseisdown = true;
            }
        }

        private void asd_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DPI1mouseisdown = false;
        }

        private void asd_MouseMove(object sender, MouseEventArgs e)
        {
            Image image = (Image)sender;
            double X = Mouse.GetPosition(image).X;
        }

        /// <summary>
        /// Leaving the needle image ends the drag and clears the application-wide cursor override,
        /// so a button released outside the image can't leave the drag running.
        /// </summary>
        private void asd_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            DPI1mouseisdown = false;
        }

        private void DPIV_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        /// <summary>
        /// ValueChanged can fire while the XAML is still loading, before Pollslider is assigned,
        /// which is why it is checked for null.
        /// </summary>
        private void Slider_ValueChanged_1(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (Pollslider != null)
            {
                // Writing the rounded value back raises ValueChanged again with the whole number.
                // That second call writes the same value, which raises no further event.
                Pollslider.Value = Math.Round(Pollslider.Value, 0);
                // Positions 1 to 6 store the codes 8, 4, 2, 1, 16 and 0, paired with the 125 to
                // 2000 Hz artwork. The codes don't follow slider order, so keep each code with its
                // image. Any other position changes nothing but still enables saving.
                switch ((int)Pollslider.Value)
                {
                    case 6:
                        EEPROM.EEPROMAddress.ProfileData[0] = 0;
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB9.png"));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Hz2000.png"),Color1);
                        break;
                    case 5:
                        EEPROM.EEPROMAddress.ProfileData[0] = 16;
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB8-8.png"));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Hz1500.png"),Color1);
                        break;
                    case 4:
                        EEPROM.EEPROMAddress.ProfileData[0] = 1;
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB6-6.png"));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Hz1000.png"),Color1);
                        break;
                    case 3:
                        EEPROM.EEPROMAddress.ProfileData[0] = 2;
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB4-4.png"));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Hz500.png"),Color1);
                        break;
                    case 2:
                        EEPROM.EEPROMAddress.ProfileData[0] = 4;
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB2 -2.png"));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Hz250.png"),Color1);
                        break;
                    case 1:
                        EEPROM.EEPROMAddress.ProfileData[0] = 8;
                        MainPage.LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB0.png"));
                        MainPage.LabelSet.BackGround(PL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Hz125.png"),Color1);
                        break;
                    default:
                        break;
                }
                // While Pagechange is true, the new value is stored and drawn but saving is not
                // enabled.
                if (Pagechange == false) SaveButtonEN();
            }
        }

        private void Angelslider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Both controls must exist, because each case redraws the slider and the AngelL label.
            if (Angelslider != null && AngelL != null)
            {
                Angelslider.Value = Math.Round(Angelslider.Value, 0);
                // The stored byte is 128 plus the position, so 1 gives 129 and 10 gives 138.
                switch ((int)Angelslider.Value)
                {
                    case 1:
                        EEPROM.EEPROMAddress.ProfileData[1] = 129;
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB0.png"));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Angel1.png"),Color1);
                        break;
                    case 2:
                        EEPROM.EEPROMAddress.ProfileData[1] = 130;
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1.png"));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Angel2.png"),Color1);
                        break;
                    case 3:
                        EEPROM.EEPROMAddress.ProfileData[1] = 131;
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB2.png"));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Angel3.png"),Color1);
                        break;
                    case 4:
                        EEPROM.EEPROMAddress.ProfileData[1] = 132;
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB3.png"));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Angel4.png"),Color1);
                        break;
                    case 5:
                        EEPROM.EEPROMAddress.ProfileData[1] = 133;
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB4.png"));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Angel5.png"),Color1);
                        break;
                    case 6:
                        EEPROM.EEPROMAddress.ProfileData[1] = 134;
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB5.png"));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Angel6.png"),Color1);
                        break;
                    case 7:
                        EEPROM.EEPROMAddress.ProfileData[1] = 135;
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB6.png"));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Angel7.png"),Color1);
                        break;
                    case 8:
                        EEPROM.EEPROMAddress.ProfileData[1] = 136;
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB7.png"));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Angel8.png"),Color1);
                        break;
                    case 9:
                        EEPROM.EEPROMAddress.ProfileData[1] = 137;
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB8.png"));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Angel9.png"),Color1);
                        break;
                    case 10:
                        EEPROM.EEPROMAddress.ProfileData[1] = 138;
                        MainPage.LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB9.png"));
                        MainPage.LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/GLADIUS;component/Resources/Angel10.png"),Color1);
                        break;
                }
                if (Pagechange == false) SaveButtonEN();
            }
        }

        private void Accelerationslider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (Accelerationslider != null)
            {
                Accelerationslider.Value = Math.Round(Accelerationslider.Value, 0);
                // Acc and the artwork change only once arc1 exists. Saving is still enabled either
                // way, unless Pagechange is set.
                if (arc1 != null)
                {
                    // Acc holds deceleration in the high four bits and acceleration in the low
                    // four, each padded to four binary digits. For example, deceleration 3 and
                    // acceleration 10 give "0011" + "1010" = 58. Both sliders must stay within 0
                    // to 15, or the joined string no longer fits a byte and the conversion throws.
                    string i = Convert.ToString((int)Decelerationslider.Value, 2);
                    string x;
                    int j = i.Length;
                    while (i.Length < 4)
                    {
                        i = "0" + i;
                        j++;
                    }
                    x = Convert.ToString((int)Accelerationslider.Value, 2);
                    int y = x.Length;
                    while (x.Length < 4)
                    {
                        x = "0" + x;
                        y++;
                    }
                    i = i + x;
                    // Both slider handlers build this byte from both sliders, so after either one
                    // moves, Acc reflects both current values.
                    EEPROM.EEPROMAddress.Acc = Convert.ToByte(i, 2);
                    // The artwork numbering runs opposite to the value. Values 0 and 1 both show
                    // arc1-10, and 10 shows arc1-1. The thumb uses THB0 at 0, THB1-1 to THB1-9 in
                    // between, and THB9 at 10.
                    switch ((int)Accelerationslider.Value)
                    {
                        case 0:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-10.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB0.png"));
                            break;
                        case 1:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-10.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-1.png"));
                            break;
                        case 2:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-9.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-2.png"));
                            break;
                        case 3:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-8.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-3.png"));
                            break;
                        case 4:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-7.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-4.png"));
                            break;
                        case 5:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-6.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-5.png"));
                            break;
                        case 6:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-5.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-6.png"));
                            break;
                        case 7:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-4.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-7.png"));
                            break;
                        case 8:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-3.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-8.png"));
                            break;
                        case 9:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-2.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-9.png"));
                            break;
                        case 10:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc1-1.png"),Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB9.png"));
                            break;
                    }
                }
                if (Pagechange == false) SaveButtonEN();
            }
        }

        private void Decelerationslider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (Decelerationslider != null)
            {
                Decelerationslider.Value = Math.Round(Decelerationslider.Value, 0);
                if (arc2 != null)
                {
                    // Same packing as the acceleration handler: deceleration in the high four bits
                    // and acceleration in the low four.
                    string i = Convert.ToString((int)Decelerationslider.Value, 2);
                    string x;
                    int j = i.Length;
                    while (i.Length < 4)
                    {
                        i = "0" + i;
                        j++;
                    }
                    x = Convert.ToString((int)Accelerationslider.Value, 2);
                    int y = x.Length;
                    while (x.Length < 4)
                    {
                        x = "0" + x;
                        y++;
                    }
                    i = i + x;
                    EEPROM.EEPROMAddress.Acc = Convert.ToByte(i, 2);
                    // Same reversed artwork order as the acceleration slider, using the arc2
                    // images.
                    switch ((int)Decelerationslider.Value)
                    {
                        case 0:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-10.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB0.png"));
                            break;
                        case 1:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-10.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-1.png"));
                            break;
                        case 2:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-9.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-2.png"));
                            break;
                        case 3:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-8.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-3.png"));
                            break;
                        case 4:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-7.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-4.png"));
                            break;
                        case 5:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-6.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-5.png"));
                            break;
                        case 6:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-5.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-6.png"));
                            break;
                        case 7:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-4.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-7.png"));
                            break;
                        case 8:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-3.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-8.png"));
                            break;
                        case 9:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-2.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB1-9.png"));
                            break;
                        case 10:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/GLADIUS;component/Resources/arc2-1.png"),Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/GLADIUS;component/Resources/SLiderTHB9.png"));
                            break;
                    }
                }
                if (Pagechange == false) SaveButtonEN();
            }
        }
    }
}
