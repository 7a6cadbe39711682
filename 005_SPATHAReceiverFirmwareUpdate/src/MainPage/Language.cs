/*
 * Holds the program's user-interface strings as static fields and chooses the Windows language in
 * which the firmware-update dialog strings appear. LanguageSelect() gets the system default LANGID
 * and makes sure the key Software\BRIVERIA\ROG Armoury exists under HKEY_CURRENT_USER. It then
 * either saves that ID as the "Language" value or replaces it with the number already saved there,
 * and passes the result to LanguageSelect(int). That overload sets the shared Lan field and
 * overwrites twelve dialog strings for the ID, falling back to English. Callers should read those
 * strings only after one of the two methods has run, because until then they hold their declared
 * starting text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security;

namespace MainPage
{
    partial class Language
    {
        /// <summary>
        /// Text1 through Text53 are assigned only by their initializers and neither LanguageSelect
        /// method touches them, so their mixed-language labels stay the same whichever language is
        /// selected.
        /// </summary>
        static internal string Text1 = "隨錄製的時間秒數";

        static internal string Text2 = "固定延遲";

        static internal string Text3 = "無延遲";

        static internal string Text4 = "ms";

        static internal string Text5 = "OK";

        static internal string Text6 = "請將";

        static internal string Text7 = "功能置換成";

        static internal string Text8 = "按鍵1";

        static internal string Text9 = "按鍵2";

        static internal string Text10 = "按鍵3";

        static internal string Text11 = "按鍵4";

        static internal string Text12 = "按鍵5";

        static internal string Text13 = "按鍵6";

        static internal string Text14 = "按鍵7";

        static internal string Text15 = "按鍵8";

        /// <summary>
        /// The strings from here down to Text53 mix English and non-English labels, and none of
        /// them is switched with the language either.
        /// </summary>
        static internal string Text16 = "File is bad";

        static internal string Text17 = "Cancel";

        static internal string Text18 = "MouseButtons";

        static internal string Text19 = "Windows Shortcuts";

        static internal string Text20 = "Multimedia";

        static internal string Text21 = "Macro";

        static internal string Text22 = "Delete";

        static internal string Text23 = "Edit";

        static internal string Text24 = "If you experience problems right track,\npress  and hold the left mouse button\nand scroll wheel to manually reset";

        static internal string Text25 = "至少需有一個設定檔";
        
        static internal string Text26 = "沒有選擇LED模式";

        static internal string Text27 = "AK47 Mouse pad";

        static internal string Text28 = "Other Mouse pad";

        static internal string Text29 = " Reduction";

        static internal string Text30 = "選擇檔案";

        static internal string Text31 = "按鍵設定";

        static internal string Text32 = "性能";

        static internal string Text33 = "背光";

        static internal string Text34 = "校準";

        static internal string Text35 = "滑鼠端設定";

        static internal string Text36 = "電腦端設定";

        static internal string Text37 = "SENSITIVITY1 (DPI1)";

        static internal string Text38 = "SENSITIVITY2 (DPI2)";

        static internal string Text39 = "DPI";

        static internal string Text40 = "ACCELERATION / DECELERATION";

        static internal string Text41 = "Sensitivity";

        static internal string Text42 = "Speed of hand movement";

        static internal string Text43 = "Acceleration";

        static internal string Text44 = "Deceleration";

        static internal string Text45 = "ANGLE  SNAPPING";

        static internal string Text46 = " POLLING RATE";

        static internal string Text47 = "LIGHTING EFFECTS";

        static internal string Text48 = "Breathing";

        static internal string Text49 = "Steady";

        static internal string Text50 = "LIGHTING SWITCH";

        static internal string Text51 = "Wheel";

        static internal string Text52 = "Sign";

        static internal string Text53 = "Open surface calibration";

        /// <summary>
        /// Serves as the moving cursor while LanguageSelect() walks down HKEY_CURRENT_USER. Each
        /// step points it at the next key. After the third walk it is the writable ROG Armoury key
        /// through which the Language value is read and written.
        /// </summary>
        private static Microsoft.Win32.RegistryKey Regkey = null;

        /// <summary>
        /// Text01 to Text09 and Text_10 to Text_12 are the twelve strings that LanguageSelect(int)
        /// overwrites in every branch. Text01 and Text1 are separate fields that differ only by the
        /// leading zero. These initial values last only until the first LanguageSelect call, and
        /// Text03 starts with wording that differs from what the default branch later assigns.
        /// </summary>
        static internal string Text01 = "Unplug your mouse then replug it to continue firmware update.";
        static internal string Text02 = "No mouse detected. Replug your ROG mouse.";
        static internal string Text03 = "Firmware updating!Do not disconnect your mouse during firmware update.";
        static internal string Text04 = "Firmware update completed!";
        static internal string Text05 = "Firmware update failed!";
        static internal string Text06 = "Your firmware is up-to-date.";
        static internal string Text07 = "More than one ROG device is detected! Please remove other devices.";
        static internal string Text08 = "FINISH";
        static internal string Text09 = "NEXT";
        /// <summary>
        /// The underscore keeps Text_10, Text_11 and Text_12 apart from the existing Text10, Text11
        /// and Text12 fields, which hold key labels and are not rewritten.
        /// </summary>
        static internal string Text_10 = "ROG Update Tool";
        static internal string Text_11 = "CANCEL";
        static internal string Text_12 = "We're going to update your firmware. To continue, press NEXT.";

        /// <summary>
        /// Run this before reading the dialog strings. It makes three separate walks from
        /// HKEY_CURRENT_USER: create BRIVERIA, create ROG Armoury beneath it, then open ROG Armoury
        /// for writing. After that it settles the language ID and hands it to the overload.
        /// </summary>
        internal static void LanguageSelect()
        {
            
            // The system default LANGID (for example 1041, which is 0x0411) is the fallback. It
            // stays in Lan whenever the registry cannot supply a usable number.
            Lan = NativeMethods.GetSystemDefaultLangID();  

            // Each parent key must exist before the child under it can be created. So BRIVERIA is
            // created under Software first, then ROG Armoury under it. CreateSubKey leaves an
            // existing key untouched, so running this on every start does no harm.
            Regkey = Registry.CurrentUser;
            // Software is opened writable because CreateSubKey needs a parent opened with write
            // access. These registry steps are outside the try block below, so an exception raised
            // here is not caught by its handlers.
            RegistryKey Parent = Regkey.OpenSubKey("Software", true);
            Regkey = Parent.CreateSubKey("BRIVERIA");
            Parent.Close();
            Regkey.Close();

            // The chain starts again from HKEY_CURRENT_USER, this time opening BRIVERIA for
            // writing so that ROG Armoury can be created beneath it.
            Regkey = Registry.CurrentUser;
            Parent = Regkey.OpenSubKey("Software", true);
            Regkey = Parent.OpenSubKey("BRIVERIA", true);
            Parent.Close();
            // BRIVERIA becomes the parent, so Parent.Close() releases it once ROG Armoury has been
            // created or opened and Regkey has moved on to the child.
            Parent = Regkey;
            Regkey = Parent.CreateSubKey("ROG Armoury");
            Parent.Close();
            Regkey.Close();

            // This third walk ends on ROG Armoury, opened writable, and leaves it open because the
            // try block below reads and writes the Language value through Regkey.
            Regkey = Registry.CurrentUser;
            Parent = Regkey.OpenSubKey("Software", true);
            Regkey = Parent.OpenSubKey("BRIVERIA", true);
            Parent.Close();
            Parent = Regkey;
            Regkey = Parent.OpenSubKey("ROG Armoury", true);
            Parent.Close();

      
            // The stored value is the plain number (as Lan.Language writes and reads it). A value
            // an older version wrote with a leading double quote still reads back: every quote
            // becomes a space, and Convert.ToInt32 skips the surrounding white space.
            // A value that exists but is empty is treated like a missing one and is replaced with
            // the system ID, and one that is not a number leaves the system ID in use.
            try
            {
                // Three outcomes. If the value is missing, the system ID is written as decimal
                // text such as "1041" and Lan keeps that ID. If "2052" is stored, Lan becomes 2052
                // and nothing is written. If "abc" is stored, the FormatException is caught, Lan
                // keeps the system ID and the value is left as it was.
                if (Regkey.GetValue("Language") == null)
                    Regkey.SetValue("Language", Lan.ToString());
                else if (Regkey.GetValue("Language").ToString() == "")
                    Regkey.SetValue("Language", Lan.ToString());
                else
                    Lan = Convert.ToInt32((Regkey.GetValue("Language").ToString()).Replace('"', ' '));
            }
            catch (SecurityException se) { }
            catch (ArgumentNullException anne) { }
            catch (ObjectDisposedException ode) { }
            catch (System.IO.IOException ioe) { }
            catch (FormatException fe) { }
            // The listed exceptions are all swallowed, so this call is reached on those failures
            // too, and Lan then holds either the saved number or the system ID.
            LanguageSelect(Lan);
        }

        /// <summary>
        /// Sets Lan to the given LANGID and rewrites the update dialog strings for it, without
        /// the registry (the GLADIUS window passes the id its host chose).
        /// </summary>
        internal static void LanguageSelect(int LanguageID)
        {
            // Lan is stored before the switch, so it holds the requested ID even when that ID has
            // no case and falls through to the English default.
            Lan = LanguageID;

            // Each case label is a full LANGID. The low 10 bits give the primary language and the
            // upper 6 bits give the sublanguage, so regional variants of one language must each be
            // listed. For example, 3079 is 0x0C07: primary 0x07 with sublanguage 0x03. Every
            // branch sets all twelve strings, so changing language several times in a row leaves
            // nothing behind from an earlier choice.
            switch (Lan)
            {
                // These three IDs share primary language 0x04 and get the same strings. 2052
                // (0x0804) has the same primary language but has its own case below with a
                // different set of strings.
                case 1028:  //0x404
                case 3076:  //0xc04
                case 4100:  //0x1004
                    Text_10 = "ROG 更新工具";
                    Text01 = "移除並重新接上滑鼠以繼續韌體更新。";
                    Text02 = "未偵測到滑鼠。請重新連接您的 ROG 滑鼠。";
                    Text03 = "韌體更新中，更新過程中請勿移除滑鼠。";
                    Text04 = "韌體更新完成！";
                    Text05 = "韌體更新失敗！";
                    Text06 = "您的韌體已經是最新版。";
                    Text07 = "偵測到多個 ROG 裝置！請移除其他裝置。";
                    Text08 = "完成";
                    Text09 = "下一步";
                    Text_11 = "取消";
                    Text_12 = "準備更新韌體。如要繼續，請按「下一步」。";
                    
                    break;

                // Only 1041 is matched here; any other ID with primary language 0x11 falls to the
                // default branch.
                case 1041:  //0x0411
                    Text_10 = "ROG更新ツール";
                    Text01 = "ファームウェアの更新を実行するためにマウスを一旦取り外し、再度接続してください。";
                    Text02 = "マウスが検出されません。ROGマウスを一旦取り外し、再度接続してください。";
                    Text03 = "ファームウェアを更新しています。更新中はROGマウスを取り外さないでください。";
                    Text04 = "ファームウェアの更新が完了しました！";
                    Text05 = "ファームウェアの更新に失敗しました！";
                    Text06 = "ファームウェアは最新の状態です。";
                    Text07 = "複数のROGデバイスが検出されました！不要なデバイスを取り外してください。";
                    Text08 = "完了";
                    Text09 = "次へ";
                    Text_11 = "キャンセル";
                    Text_12 = "ファームウェアの更新を実行します。「次へ」をクリックしてください。";
                    
                    break;

                // 2052 is the only ID that reaches this branch. Its texts differ in characters and
                // some wording from the branch for 1028, 3076 and 4100.
                case 2052:  //0x0804
                    Text_10 = "ROG 更新工具";
                    Text01 = "拔下并重新插上鼠标以继续固件更新。";
                    Text02 = "未检测到鼠标。请重新连接您的 ROG 鼠标。";
                    Text03 = "正在更新固件，更新过程中请勿拔下鼠标。";
                    Text04 = "固件更新完成！";
                    Text05 = "固件更新失败！";
                    Text06 = "您的固件已经是最新版。";
                    Text07 = "检测到多个 ROG 设备！请移除其他设备。";
                    Text08 = "完成";
                    Text09 = "下一步";
                    Text_11 = "取消";
                    Text_12 = "准备更新固件。如要继续，请按“下一步”。";
                    break;

                // These five IDs step by 1024 (0x400), one for each sublanguage value from 1 to 5
                // over primary language 0x07: 1031 + 4 × 1024 = 5127.
                case 1031:  //0x0407
                case 2055:  //0x0807
                case 3079:  //0x0c07
                case 4103:  //0x1007
                case 5127:  //0x1407
                    Text_10 = "ROG-Aktualisierungswerkzeug";
                    Text01 = "Trennen Sie Ihre Maus und schließen sie dann zum Fortsetzen der Firmware-Aktualisierung wieder an.";
                    Text02 = "Keine Maus erkannt. Schließen Sie Ihre ROG-Maus wieder an.";
                    Text03 = "Firmware wird aktualisiert. Trennen Sie Ihre Maus während der Firmware-Aktualisierung nicht.";
                    Text04 = "Firmware-Aktualisierung abgeschlossen!";
                    Text05 = "Firmware-Aktualisierung fehlgeschlagen!";
                    Text06 = "Ihre Firmware ist auf dem neuesten Stand.";
                    Text07 = "Mehr als ein ROG-Gerät erkannt! Bitte andere Geräte entfernen.";
                    Text08 = "Fertigstellen";
                    Text09 = "Weiter";
                    Text_11 = "ABBRECHEN";
                    Text_12 = "Wir sind dabei, Ihre Firmware zu aktualisieren. Klicken Sie zum Fortfahren auf Weiter.";                    
                    break;

                // Same pattern for primary language 0x0C: 1036 + 1024 × k for k = 0 to 4, ending
                // at 5132.
                case 1036:  //0x040c
                case 2060:  //0x080c
                case 3084:  //0x0c0c
                case 4108:  //0x100c
                case 5132:  //0x140c
                    Text_10 = "Outil de mise à jour ROG";
                    Text01 = "Débranchez puis rebranchez la souris pour continuer la mise à jour.";
                    Text02 = "Aucune souris détectée. Veuillez brancher votre souris ROG.";
                    Text03 = "Mise à jour du microprogramme. Ne débranchez pas la souris lors du processus de mise à jour.";
                    Text04 = "Mise à jour terminée.";
                    Text05 = "Échec de la mise à jour.";
                    Text06 = "Microprogramme à jour.";
                    Text07 = "Plus d'un dispositif ROG a été détecté. Veuillez débrancher les autres dispositifs ROG.";
                    Text08 = "TERMINÉ";
                    Text09 = "SUIVANT";
                    Text_11 = "ANNULER";
                    Text_12 = "Le processus de mise à jour va démarrer. Pour continuer, cliquez sur SUIVANT.";                    
                    break;

                // Only sublanguages 1 and 2 of primary language 0x10 are listed. Another Italian
                // variant gets the English default.
                case 1040:  //0x0410
                case 2064:  //0x0810
                    Text_10 = "Strumento di aggiornamento ROG";
                    Text01 = "Scollega il mouse e collegalo nuovamente per continuare con l'aggiornamento del firmware.";
                    Text02 = "Nessun mouse rilevato. Collega il tuo mouse ROG.";
                    Text03 = "Aggiornamento del firmware in corso. Non scollegare il mouse durante l'aggiornamento del firmware.";
                    Text04 = "Aggiornamento del firmware completato!";
                    Text05 = "Aggiornamento del firmware non riuscito!";
                    Text06 = "Il tuo firmware è aggiornato.";
                    Text07 = "Più di un dispositivo ROG rilevato. Rimuovi gli altri dispositivi non necessari.";
                    Text08 = "FINE";
                    Text09 = "AVANTI";
                    Text_11 = "ANNULLA";
                    Text_12 = "Il firmware del dispositivo sta per essere aggiornato. Per continuare clicca su AVANTI.";
                    
                    break;
                // 1042 is the only ID matched here. Text08 keeps the English word with a
                // translation in parentheses, so the button text is longer than in the other
                // branches.
                case 1042:  //0x0412
                    Text_10 = "ROG 업데이트 도구";
                    Text01 = "마우스를 분리한 후 다시 연결하여 펌웨어 업데이트를 계속하십시오.";
                    Text02 = "마우스가 없습니다. ROG 마우스를 다시 연결하십시오.";
                    Text03 = "펌웨어 업데이트 중입니다. 펌웨어를 업데이트 하는 동안 마우스를 분리하지 마십시오.";
                    Text04 = "펌웨어 업데이트가 완료되었습니다!";
                    Text05 = "펌웨어 업데이트에 실패했습니다!";
                    Text06 = "펌웨어가 최신 버전입니다.";
                    Text07 = "한 개 이상의 ROG 장치가 검색되었습니다! 다른 장치를 제거하십시오.";
                    Text08 = "FINISH(마침)";
                    Text09 = "다음";
                    Text_11 = "취소";
                    Text_12 = "펌웨어를 업데이트합니다. 계속하려면 다음을 클릭하십시오.";
                    break;
                // The two IDs share primary language 0x16 and differ only in sublanguage (1 and
                // 2), so both get these strings.
                case 1046:  //0x0416
                case 2070:  //0x0816

                    Text_10 = "Ferramenta de Atualização de ROG";
                    Text01 = "Desconecte o mouse então reconecte-o para continuar a atualização do firmware.";
                    Text02 = "Nenhum mouse detectado Reconecte o mouse ROG.";
                    Text03 = "Atualizando firmware. Não desconecte o seu mouse enquanto firmware está sendo atualizado.";
                    Text04 = "Atualização de firmware concluída!";
                    Text05 = "Atualização de firmware falhou!";
                    Text06 = "Seu firmware está atualizado.";
                    Text07 = "Mais do que um dispositivo ROG está detectado! Por favor, remova outros dispositivos.";
                    Text08 = "FIM";
                    Text09 = "AVANÇAR";
                    Text_11 = "CANCELAR";
                    Text_12 = "Vamos atualizar o firmware. Para continuar, clique em AVANÇAR.";
                    break;

                // Only 1049 is matched; other IDs with primary language 0x19 use the default
                // English strings.
                case 1049:  //0x0419
                    Text_10 = "Утилита обновления ROG";
                    Text01 = "Отключите мышь затем подключите для продолжения обновления прошивки.";
                    Text02 = "Мышь не обнаружена. Отключите, затем подключите мышь";
                    Text03 = "Обновление прошивки. Не отключайте мышь во время обновления прошивки.";
                    Text04 = "Обновление прошивки завершено!";
                    Text05 = "Ошибка обновления прошивки!";
                    Text06 = "Ваша прошивка обновлена";
                    Text07 = "Обнаружено несколько устройств! Пожалуйста, отключите другие устройства.";
                    Text08 = "ГОТОВО";
                    Text09 = "ДАЛЕЕ";
                    Text_11 = "ОТМЕНА";
                    Text_12 = "Мы собираемся обновить прошивку. Для продолжения нажмите ДАЛЕЕ.";
                    
                    break;

                // Only 1055 (0x041F) reaches this branch.
                case 1055:  //0x041f
                    Text_10 = "ROG Güncelleme Aracı";
                    Text01 = "Yazılım güncellemesine devam etmek için farenizin bağlantısını çıkarın ve tekrar bağlayın.";
                    Text02 = "Fare algılanamadı. ROG farenizi yeniden bağlayın.";
                    Text03 = "Yazılım güncelleniyor. Yazılım güncellenirken farenizin bağlantısını kesmeyiniz.";
                    Text04 = "Yazılım güncelleme tamamlandı!";
                    Text05 = "Yazılım güncelleme başarısız oldu!";
                    Text06 = "Yazılımınız güncel.";
                    Text07 = "Birden fazla ROG cihazı algılandı. Diğer cihazların bağlantısını kesiniz.";
                    Text08 = "BİTİR";
                    Text09 = "İLERİ";
                    Text_11 = "İPTAL";
                    Text_12 = "Yazılım güncellemesini başlatmak için İleri tuşuna basınız.";
                    
                    break;

                // Twenty IDs of the form 1034 + 1024 × k for k = 0 to 19, covering sublanguages 1
                // to 20 of primary language 0x0A. For k = 19: 1034 + 19456 = 20490, which is
                // 0x500A.
                case 1034:  //0x040a
                case 2058:  //0x080a
                case 3082:  //0x0c0a
                case 4106:  //0x100a
                case 5130:  //0x140a
                case 6154:  //0x180a
                case 7178:  //0x1c0a
                case 8202:  //0x200a
                case 9226:  //0x240a
                case 10250: //0x280a
                case 11274: //0x2c0a
                case 12298: //0x300a
                case 13322: //0x340a
                case 14346: //0x380a
                case 15370: //0x3c0a
                case 16394: //0x400a
                case 17418: //0x440a
                case 18442: //0x480a
                case 19466: //0x4c0a
                case 20490: //0x500a
                    Text_10 = "Herramienta de actualización ROG";
                    Text01 = "Desenchufe el ratón y, a continuación, vuelva a enchufarlo para continuar con la actualización del firmware.";
                    Text02 = "No se ha detectado el ratón. Vuelva a enchufar el ratón ROG.";
                    Text03 = "Actualizando el firmware. No desconecte el ratón mientras se actualiza el firmware.";
                    Text04 = "¡Actualización de firmware completada!";
                    Text05 = "¡Error al actualizar el firmware!";
                    Text06 = "El firmware está actualizado.";
                    Text07 = "¡Se ha detectado más de un dispositivo ROG! Quite otros dispositivos.";
                    Text08 = "FIN";
                    Text09 = "SIGUIENTE";
                    Text_11 = "CANCELAR";
                    Text_12 = "Vamos a actualizar su firmware. Para continuar, presione SIGUIENTE.";
                    break;

                // Every ID not listed above ends up here, including 1033 and any number read from
                // the registry such as 0 or a negative value. Text03 assigned here differs from
                // its initializer, so after any call the English text shown is this one.
                default:
                    Text_10 = "ROG Update Tool";
                    Text01 = "Unplug your mouse then replug it to continue firmware update.";
                    Text02 = "No mouse detected. Replug your ROG mouse.";
                    Text03 = "Updating firmware. Do not disconnect your mouse while firmware is updating.";
                    Text04 = "Firmware update completed!";
                    Text05 = "Firmware update failed!";
                    Text06 = "Your firmware is up-to-date.";
                    Text07 = "More than one ROG device is detected! Please remove other devices.";
                    Text08 = "FINISH";
                    Text09 = "NEXT";
                    Text_11 = "CANCEL";
                    Text_12 = "We're going to update your firmware. To continue, press NEXT.";
                    break;

            }
        }
    }
}
