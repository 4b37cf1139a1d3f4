/*
 * Shows a borderless, always-on-top prompt saying that a newer BIOS is needed for the VBIOS
 * update, and offers to open a support page. On Load, the text of label1 and button1 is chosen by
 * switching on the current culture's LCID, and the required version number comes from the static
 * version field. Clicking button1 reads the board product name from the registry, builds a support
 * address whose regional path follows the same LCID groups, opens it and closes the form; button2
 * only minimizes. The form and label1 share one drag state, so pressing on either and moving the
 * mouse drags the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EvbeLia
{
    public partial class BiosCheckForm : Form
    {
        /// <summary>
        /// Joined into every localized message when Load runs, so a caller must set it before the
        /// form loads; later changes do not update label1. With the default "1", the fallback
        /// English text reads "BIOS version V1 or higher". Because it is static, every instance of
        /// the form shares one value.
        /// </summary>
        public static string version = "1";
        /// <summary>
        /// Set by a MouseDown on the form or on label1 and cleared by the matching MouseUp; while
        /// it is true, each MouseMove repositions the window. Both controls write this one flag, so
        /// it holds the state of whichever control was pressed last.
        /// </summary>
        private bool dragging = false;
        /// <summary>
        /// Cursor position at MouseDown, in the coordinates of the control that was pressed (the
        /// form's client area or label1). MouseMove subtracts it from the current cursor position
        /// so the grabbed point stays under the cursor.
        /// </summary>
        private Point offset;

        public BiosCheckForm()
        {
            // Creates the label and the two buttons and attaches the load, shown, mouse and click
            // handlers; none of the handlers below run until this call has wired them.
            InitializeComponent();
        }

        /// <summary>
        /// Fills in the message and the button caption in the user's language before the form is
        /// first shown.
        /// </summary>
        private void BiosCheckForm_Load(object sender, EventArgs e)
        {
            // Raises the form above sibling windows while it loads; Shown repeats this once the
            // window is actually visible.
            BringToFront();

            // Both locals are assigned in every branch, default included, so they are definitely
            // assigned when read after the switch.
            string _info;
            string _ok;

            // Switches on the numeric locale identifier rather than the culture name, so each
            // regional variant must be listed as its own case, and any LCID not listed falls to
            // the English default. Stacked case labels let several LCIDs share one message.
            switch (Application.CurrentCulture.LCID)
            {
                // 1028 and 3076 share the traditional-script Chinese text, while 2052 below gets
                // the simplified-script text, so the two scripts stay separate.
                case 1028:
                case 3076:
                    // Every message starts with two line breaks, which push the text down inside
                    // label1, and the version number is spliced in between fixed phrases.
                    _info = "\n\nVBIOS 更新需要 BIOS V" + version + " 以上的版本。" +
                            "\n請至 MyBRIVERIA 的「Windows Update」、「軟體更新」更新 BIOS，或直接從華碩支援網站下載「BIOS Update」安裝包。";
                    _ok = "確定";
                    break;

                case 2052:
                    _info = "\n\nVBIOS 更新需要 BIOS V" + version + " 以上的版本。" +
                            "\n请至 MyBRIVERIA 的“Windows Update”、“软件更新”更新 BIOS，或直接从华硕支持网站下载“BIOS Update”安装包。";
                    _ok = "确定";
                    break;

                case 1040:
                case 2064:
                    _info = "\n\nPer l’aggiornamento VBIOS, è richiesta la versione BIOS V" + version + " o successiva." +
                            "\nAggiornare il BIOS da \"Windows Update\", \"Aggiornamento software\" di MyBRIVERIA o scaricare il pacchetto \"Aggiornamento BIOS\" direttamente dal sito di supporto BRIVERIA.";
                    _ok = "OK";
                    break;

                case 1041:
                    _info = "\n\nVBIOS の更新には、BIOS バージョン v" + version + " またはそれ以降が必要です。" +
                            "\n｢Windows Update｣や MyBRIVERIA の｢ソフトウェアの更新｣から BIOS を更新するか、BRIVERIA の公式サポートサイトから BIOS 更新用のパッケージをダウンロードしてください。";
                    _ok = "OK";
                    break;

                case 1042:
                case 2066:
                    _info = "\n\nVBIOS 업데이트를 하려면 BIOS 버전 V" + version + " 이상이 필요합니다." +
                            "\nMyASUS의 \"Windows Update\", \"Software Update\"에서 BIOS를 업데이트하거나 BRIVERIA 지원 사이트에서 \"BIOS Update\" 패키지를 직접 다운로드하십시오.";
                    _ok = "확인";
                    break;

                case 1049:
                case 2073:
                    _info = "\n\nДля обновления VBIOS необходима версия BIOS V" + version + " или более новая." +
                            "\nОбновите BIOS с помощью службы \"Обновление Windows\", опции \"Обновление программного обеспечения\" в MyBRIVERIA или скачайте пакет \"BIOS Update\" непосредственно с сайта BRIVERIA.";

                    _ok = "ОК";
                    break;

                // The Dutch text prints the number without the leading V used by the other
                // languages, so version "2" shows as "BIOS-versie 2".
                case 1043:
                case 2067:
                    _info = "\n\nBIOS-versie " + version + " of hoger is vereist voor de VBIOS-update." +
                            "\nVoer een update uit van de BIOS vanaf \"Windows Update\", \"Software-update\" in MyBRIVERIA of download het pakket \"BIOS-update\" direct van de BRIVERIA-ondersteuningssite.";
                    _ok = "OK";
                    break;

                case 1046:
                case 2070:
                    _info = "\n\nA atualização do VBIOS requer o BIOS versão V" + version + " ou superior." +
                            "\nAtualize o BIOS a partir do \"Windows Update\", \"Software Update\" no MyBRIVERIA ou transfira o pacote \"BIOS Update\" diretamente a partir do website de suporte da BRIVERIA.";
                    _ok = "OK";
                    break;
                case 1029:
                    _info = "\n\nPro aktualizaci VBIOS je vyžadován systém BIOS verze V" + version + " nebo vyšší." +
                            "\nZaktualizujte systém BIOS v části \"Windows Update\" (Aktualizace Windows), \"Software Update\" (Aktualizace softwaru) nástroje MyBRIVERIA nebo si stáhněte balíček \"BIOS Update\" (Aktualizace BIOS) přímo z webu podpory společnosti BRIVERIA.";
                    _ok = "OK";
                    break;

                // Five LCIDs share the German text; button1_Click lists the same five as separate
                // cases, and each resolves to the same de path segment.
                case 1031:
                case 2055:
                case 3079:
                case 4103:
                case 5127:
                    _info = "\n\nFür die VBIOS-Aktualisierung ist BIOS-Version V" + version + " oder höher erforderlich." +
                            "\nBitte aktualisieren Sie das BIOS unter \"Windows Update\" im \"Software Update\" von MyBRIVERIA, oder laden Sie das \"BIOS Update\"-Paket direkt von der BRIVERIA-Support-Seite herunter.";
                    _ok = "OK";
                    break;

                // Nineteen LCIDs share the Spanish message, each equal to 1034 plus a multiple of
                // 1024 (2058 is 1034 + 1024, and 20490 is 1034 + 19 × 1024). They therefore share
                // the low ten bits, which hold the primary-language part of an LCID.
                case 1034:
                case 2058:
                case 4106:
                case 5130:
                case 6154:
                case 7178:
                case 8202:
                case 9226:
                case 10250:
                case 11274:
                case 12298:
                case 13322:
                case 14346:
                case 15370:
                case 16394:
                case 17418:
                case 18442:
                case 19466:
                case 20490:
                    _info = "\n\nSe requiere la versión V" + version + ", o superior, del BIOS para la actualización de VBIOS." +
                            "\nActualice el BIOS desde \"Windows Update\", \"Software Update\" (Actualización de software) en MyBRIVERIA, o descargue el paquete \"BIOS Update\" (Actualización del BIOS) directamente desde el sitio de soporte de BRIVERIA.";
                    _ok = "Aceptar";
                    break;

                case 1035:
                    _info = "\n\nBIOS versio V" + version + " tai uudempi vaaditaan VBIOS-päivitykseen." +
                            "\nPäivitä BIOS kohdista \"Windows-päivitys\", \"Ohjelmistopäivitys\" MyBRIVERIA-sovelluksessa tai lataa  \"BIOS-päivitys\"-paketti suoraan BRIVERIA-tukisivustolta. ";
                    _ok = "OK";
                    break;

                case 1053:
                case 2077:
                    _info = "\n\nUppdateringen av VBIOS kräver BIOS-version V" + version + " eller högre." +
                            "\nUppdatera BIOS från \"Windows Update\", \"Software Update\" (Programuppdatering), i MyBRIVERIA eller hämta paketet \"BIOS Update\" (BIOS-uppdatering) direkt från BRIVERIA supportwebbplats.";
                    _ok = "OK";
                    break;

                case 1055:
                    _info = "\n\nVBIOS güncellemesi için BIOS sürümü V" + version + " veya üzeri gerekmektedir." +
                            "\nLütfen BIOS'u MyBRIVERIA'taki \"Windows Update\" (Windows Güncelle), \"Software Update\" (Yazılım Güncelle) ile güncelleyin veya \"BIOS Update\" (BIOS Güncelle) paketini doğrudan BRIVERIA destek sitesinden indirin. ";
                    _ok = "Tamam";
                    break;

                case 1044:
                case 2068:
                    _info = "\n\nBIOS-versjon V" + version + " eller nyere kreves for denne VBIOS-oppdateringen." +
                            "\nOppdater BIOS - en fra «Windows Update», «Programvareoppdatering» i MyBRIVERIA, eller last ned en «BIOS Update» - pakke direkte fra støttesiden til BRIVERIA.";
                    _ok = "OK";
                    break;

                // The French group follows the same pattern: 1036 plus multiples of 1024 up to
                // 5132, all given the French message.
                case 1036:
                case 2060:
                case 3084:
                case 4108:
                case 5132:
                    _info = "\n\nLe BIOS en version V" + version + " ou supérieure est requis pour la mise à jour du VBIOS." +
                            "\nVeuillez mettre à jour le BIOS depuis \"Windows Update\", la section \"Mise à jour logicielle\" dans MyBRIVERIA, ou en téléchargeant directement le fichier de mise à jour du BIOS sur le site d'assistance BRIVERIA.";
                    _ok = "OK";
                    break;

                // Any culture not matched above, including unlisted regional variants of the
                // languages handled here, gets the English text and the caption "OK".
                default:
                    _info = "\n\nBIOS version V" + version + " or higher is required for the VBIOS update." +
                            "\nPlease update the BIOS from \"Windows Update\", \"Software Update\" of MyBRIVERIA, or download the \"BIOS Update\" package from BRIVERIA support site directly.";
                    _ok = "OK";
                    break;
            }

            // The strings are assigned only here, once per load, so changing the culture while the
            // form is open does not refresh them.
            label1.Text = _info;
            button1.Text = _ok;
        }

        /// <summary>
        /// Starts a drag from an empty part of the form by recording where in the client area the
        /// button went down.
        /// </summary>
        private void BiosCheckForm_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            offset = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Ends the drag; without this, later moves over the form with no button held would keep
        /// moving the window.
        /// </summary>
        private void BiosCheckForm_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        private void BiosCheckForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // Worked example: press at client point (40,10), then move to (45,13). The screen
                // point is the client origin plus (45,13), and subtracting (40,10) places the
                // window 5 pixels right and 3 down of its old spot. This works because, with the
                // border removed in the designer, the client origin coincides with Location.
                Point point = PointToScreen(e.Location);
                Location = new Point(point.X - offset.X, point.Y - offset.Y);
            }
        }

        /// <summary>
        /// Same drag start as the form's handler, but e.X and e.Y are relative to label1, which
        /// covers the message text; without it, pressing on the text would not drag the window.
        /// </summary>
        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            offset = new Point(e.X, e.Y);
        }

        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // e.Location is in label1's coordinates yet passed to the form's PointToScreen.
                // Because offset uses the same label coordinates, the move still equals the
                // cursor's displacement since MouseDown: pressing at (10,5) and moving to (14,5)
                // shifts the window 4 pixels right.
                Point point = PointToScreen(e.Location);
                Location = new Point(point.X - offset.X, point.Y - offset.Y);
            }
        }

        /// <summary>
        /// Opens the BIOS support page for this board in the user's region, then closes the prompt.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string _webLink;
            // "UNKNOWN" is passed as the default to GetValue and also stays in place if the read
            // throws; each branch below compares against this exact string to choose the generic
            // regional page instead of a model page.
            string _biosModel = "UNKNOWN";

            // Get BIOS model from the registry.
            try
            {
                // Registry.GetValue returns the passed default when the value name is absent but
                // returns null when the key itself is missing. Calling ToString on null then
                // throws, and the empty catch leaves _biosModel at "UNKNOWN". A name read here
                // goes unchanged into the page path.
                _biosModel = Registry.GetValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DESCRIPTION\\System\\BIOS", "BaseBoardProduct", "UNKNOWN").ToString();
            }
            catch (Exception)
            {
            }

            // Uses the same LCID groups as Load, and every LCID given a translated message there
            // has a case here, so the opened page's region matches the prompt's language. Each
            // case picks the regional root when the model is unknown; otherwise it inserts the
            // model between the supportonly and Helpdesk_bios segments under that root.
            switch (Application.CurrentCulture.LCID)
            {
                case 1028:
                    // Equals is an exact, case-sensitive comparison, so only the literal sentinel
                    // selects the generic page; for example, a board read as AB12 gets a model
                    // page.
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/tw/";
                    else
                        _webLink = "https://www.vendor.example/tw/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    // Process.Start with an address hands it to the shell, which opens it in the
                    // default browser; apart from closing the form, this is the handler's only
                    // effect.
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                // 2052 uses a separate host instead of a regional path segment under the shared
                // root, but it builds the model page from the same supportonly and Helpdesk_bios
                // pieces.
                case 2052:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor-cn.example/";
                    else
                        _webLink = "https://www.vendor-cn.example/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1040:
                case 2064:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/it/";
                    else
                        _webLink = "https://www.vendor.example/it/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1042:
                case 2066:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/kr/";
                    else
                        _webLink = "https://www.vendor.example/kr/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1049:
                case 2073:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/ru/";
                    else
                        _webLink = "https://www.vendor.example/ru/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1043:
                case 2067:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/nl/";
                    else
                        _webLink = "https://www.vendor.example/nl/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1046:
                case 2070:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/pt/";
                    else
                        _webLink = "https://www.vendor.example/pt/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1029:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/cz/";
                    else
                        _webLink = "https://www.vendor.example/cz/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                // 1031 is the first German case; 5127, 3079, 4103 and 2055 further down have
                // identical bodies, so all five German LCIDs from Load reach the de segment.
                case 1031:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/de/";
                    else
                        _webLink = "https://www.vendor.example/de/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1035:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/fi/";
                    else
                        _webLink = "https://www.vendor.example/fi/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1041:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/jp/";
                    else
                        _webLink = "https://www.vendor.example/jp/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1044:
                case 2068:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/no/";
                    else
                        _webLink = "https://www.vendor.example/no/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1053:
                case 2077:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/se/";
                    else
                        _webLink = "https://www.vendor.example/se/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 1055:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/tr/";
                    else
                        _webLink = "https://www.vendor.example/tr/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                // 3076 matches 1028 here as it does in Load, so both receive the
                // traditional-script message and the tw segment.
                case 3076:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/tw/";
                    else
                        _webLink = "https://www.vendor.example/tw/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 5127:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/de/";
                    else
                        _webLink = "https://www.vendor.example/de/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 3079:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/de/";
                    else
                        _webLink = "https://www.vendor.example/de/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 4103:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/de/";
                    else
                        _webLink = "https://www.vendor.example/de/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 2055:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/de/";
                    else
                        _webLink = "https://www.vendor.example/de/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                // 1036, 2060 and 4108 are stacked, and 3084 and 5132 follow as separate cases with
                // the same body, so all five French LCIDs from Load reach the fr segment.
                case 1036:
                case 2060:
                case 4108:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/fr/";
                    else
                        _webLink = "https://www.vendor.example/fr/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 3084:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/fr/";
                    else
                        _webLink = "https://www.vendor.example/fr/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 5132:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/fr/";
                    else
                        _webLink = "https://www.vendor.example/fr/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                // The three stacked Spanish LCIDs plus the sixteen separate cases down to 20490
                // make up the same nineteen as Load's Spanish group, and all of them use the es
                // segment.
                case 1034:
                case 2058:
                case 4106:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 9226:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 5130:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 6154:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 7178:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 8202:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 11274:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 12298:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 13322:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 10250:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 15370:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 14346:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 16394:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 17418:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 18442:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 19466:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                case 20490:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/es/";
                    else
                        _webLink = "https://www.vendor.example/es/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;

                // Unlisted cultures get the shared root with no regional segment, or the model
                // page directly under supportonly.
                default:
                    if (_biosModel.Equals("UNKNOWN"))
                        _webLink = "https://www.vendor.example/";
                    else
                        _webLink = "https://www.vendor.example/supportonly/" + _biosModel + "/Helpdesk_bios/";
                    System.Diagnostics.Process.Start(_webLink);
                    break;
            }

            // Runs after the page is launched in every branch, so one click on button1 both opens
            // the page and dismisses the form.
            Close();
        }

        /// <summary>
        /// Minimizes the form instead of closing it, so the form stays open and can be restored
        /// with its text intact.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Runs when the window first becomes visible, after Load; it raises the window and gives
        /// it keyboard focus so the prompt appears in front.
        /// </summary>
        private void BiosCheckForm_Shown(object sender, EventArgs e)
        {
            BringToFront();
            // TopMost is already true from the designer and is set again both before and after
            // Focus; keep these steps together and in this order when changing how the prompt
            // activates.
            TopMost = true;
            Focus();
            TopMost = true;
        }
    }
}
