/*
 * Runs, inside Tekla Structures, a form that exchanges model objects and drawing packages between
 * the open model and a remote server reached through ModelSyncCoordinator. Every button first
 * makes sure the coordinator is connected and AppState.Messages is empty, then starts the single
 * BackgroundWorker with a list of the form and an OperationKind. backgroundWorker_DoWork picks a
 * DoWork_ method, which builds ExportImportSettings, starts a fresh RelaticsLog and drives the
 * coordinator's scan, compare, export or import calls. Progress, state text, messages and grid
 * rows reach the UI thread through the public delegates and Invoke.
 * backgroundWorker_RunWorkerCompleted saves and shows the log when its SaveLog flag is set.
 * Connection settings are written to a file under LocalUserAppDataPath on close and read back on
 * load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Dialog;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using cyrarel;
using cs_net_lib;
//------------------------------
namespace CyraRel_Export_Import_ML045 {
	/// <summary>
	/// Holds the shared state for each operation: the model handle, the current log, the
	/// coordinator and the single worker. Only one operation can run at a time, because each entry
	/// point checks backgroundWorker.IsBusy.
	/// </summary>
	public class CyraRelExportImportML045Form: ApplicationFormBase {
		#region ПОЛЯ
		/// <summary>
		/// Replaced with a new Model at the start of every DoWork_ method, and read again by
		/// backgroundWorker_RunWorkerCompleted when it saves the log.
		/// </summary>
		private Model model;
		/// <summary>
		/// Lets worker-thread code run GetExportImportSettings on the form's thread through Invoke,
		/// so the combo boxes are read there.
		/// </summary>
		private SettingsGetter delegateGetSettings;
		/// <summary>
		/// Bound to selectCurrentModelRow and invoked after DoWork_LoadModels has filled
		/// gridModels, so the current model's row is highlighted once the rows exist.
		/// </summary>
		private CloseRequestHandler rowsLoadedHandler;
		private Log logViewer;
		/// <summary>
		/// Replaced by most DoWork_ methods. Its SaveLog flag decides whether
		/// backgroundWorker_RunWorkerCompleted writes and shows it.
		/// </summary>
		private RelaticsLog relaticsLog;
		/// <summary>
		/// Recreated on each use in buttonAssignGuid_Click. IsHandleCreated on the current instance
		/// serves as the check that a mapping window is already open.
		/// </summary>
		private GuidMappingForm guidMappingForm;
		/// <summary>
		/// One instance for the whole life of the form. IsReady and AppState.Messages together
		/// decide whether a button reconnects, runs, or reports an error.
		/// </summary>
		private ModelSyncCoordinator coordinator;
		/// <summary>
		/// When true, backgroundWorker_ProgressChanged wraps the bar back to 0 instead of letting
		/// it run past Maximum. It is set by setProgressBar.
		/// </summary>
		private bool cycleProgress;
		private CSLocalization localization;
		private System.ComponentModel.IContainer components;
		private Tekla.Structures.Dialog.UIControls.SaveLoad saveLoad;
		private TabControl tabControl;
		private TabPage tabPageSettings;
		private TabPage tabPageExport;
		private TabPage tabPageAbout;
		private PictureBox pictureBoxLogo;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelProgram;
		private TabPage tabPageImport;
		private TextBox textBoxEmail;
		private System.Windows.Forms.Label labelVersionValue;
		private ProgressBar progressBar;
		private TextBox textBoxPassword;
		private TextBox textBoxLogin;
		private Button buttonCheckConnection;
		private Button buttonExport;
		private Button buttonImport;
		private GroupBox groupBoxExport;
		private GroupBox groupBoxImport;
		private CheckBox checkBoxExportContourPlates;
		private CheckBox checkBoxExportPolyBeams;
		private CheckBox checkBoxExportBeams;
		private CheckBox checkBoxImportContourPlates;
		private CheckBox checkBoxImportPolyBeams;
		private CheckBox checkBoxImportBeams;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Label labelLogin;
		private System.Windows.Forms.Label labelEmail;
		private System.Windows.Forms.Label labelState;
		private System.Windows.Forms.Label labelExportUdaString;
		private TextBox textBoxExportUdaString;
		private System.Windows.Forms.Label labelExportUdaDouble;
		private TextBox textBoxExportUdaDouble;
		private System.Windows.Forms.Label labelExportUdaInt;
		private TextBox textBoxExportUdaInt;
		private System.Windows.Forms.Label labelImportUdaString;
		private TextBox textBoxImportUdaString;
		private System.Windows.Forms.Label labelImportUdaDouble;
		private TextBox textBoxImportUdaDouble;
		private System.Windows.Forms.Label labelImportUdaInt;
		private TextBox textBoxImportUdaInt;
		private CheckBox checkBoxSavePassword;
		private TabPage tabPagePackages;
		private Button buttonCreatePackages;
		private System.Windows.Forms.Label labelPackageName;
		private TextBox textBoxPackageName;
		private Button buttonGetPackage;
		/// <summary>
		/// Column 2 holds the check box that DoWork_CreatePackages reads to collect the chosen
		/// drawing rows.
		/// </summary>
		private GroupDataGridView.GroupDataGridView gridDrawings;
		private ComboBox comboBoxSendMethod;
		private System.Windows.Forms.Label labelSendMethod;
		private TableLayoutPanel tableLayoutPanel;
		/// <summary>
		/// Column 0 holds the check box that DoWork_CreatePackages reads to collect the chosen
		/// person rows.
		/// </summary>
		private DataGridView gridPersons;
		private DataGridViewCheckBoxColumn columnPersonSelected;
		private DataGridViewTextBoxColumn columnPersonName;
		private TabPage tabPageDrawings;
		private Button buttonExportDrawings;
		private DataGridViewTextBoxColumn columnDrawingSort;
		private DataGridViewTextBoxColumn columnDrawingMark;
		private DataGridViewCheckBoxColumn columnDrawingSelected;
		private DataGridViewTextBoxColumn columnDrawingName;
		private DataGridViewTextBoxColumn columnDrawingType;
		private DataGridViewTextBoxColumn columnDrawingTitle;
		private System.Windows.Forms.Label labelDrawingDescription;
		private System.Windows.Forms.Label labelDrawingName;
		private ComboBox comboBoxDrawingDescription;
		private ComboBox comboBoxDrawingName;
		private TextBox textBoxDrawingDescription;
		private TextBox textBoxDrawingName;
		private System.Windows.Forms.Label labelKeepLocal;
		private ComboBox comboBoxKeepLocal;
		private GroupBox groupBoxDrawingPackage;
		private System.Windows.Forms.Label labelDrawingPackageName;
		private System.Windows.Forms.Label labelCreateDrawingPackage;
		private ComboBox comboBoxCreateDrawingPackage;
		private ComboBox comboBoxDrawingPackageMethod;
		private TextBox textBoxDrawingPackageName;
		private System.Windows.Forms.Label labelDrawingPackageMethod;
		private System.Windows.Forms.Label labelDrawingExportAs;
		private ComboBox comboBoxDrawingExportAs;
		private Button buttonBrowseCopyPath;
		private TextBox textBoxCopyPath;
		private TextBox textBoxHost;
		private TextBox textBoxServiceUrl;
		private System.Windows.Forms.Label labelServiceUrl;
		private System.Windows.Forms.Label labelHost;
		private TabPage tabPageModels;
		/// <summary>
		/// Column 3 is compared with the CS_GUID user property by selectCurrentModelRow and
		/// buttonAssignGuid_Click.
		/// </summary>
		private DataGridView gridModels;
		private Button buttonRefreshModels;
		/// <summary>
		/// The one worker for all operations. Every start path checks IsBusy first, because
		/// RunWorkerAsync on a busy worker throws.
		/// </summary>
		private BackgroundWorker backgroundWorker;
		private DataGridViewTextBoxColumn columnModelName;
		private DataGridViewTextBoxColumn columnModelDescription;
		private DataGridViewTextBoxColumn columnModelOwner;
		private DataGridViewTextBoxColumn columnModelGuid;
		private Button buttonAssignGuid;
		private Button buttonAddCurrentModel;
		private CheckBox checkBoxExportReferenceModels;
		private CheckBox checkBoxImportReferenceModels;
		private System.Windows.Forms.Label labelPrinter;
		private GroupBox groupBoxDrawingFormats;
		private ComboBox comboBoxExportObjects;
		private System.Windows.Forms.Label labelExportObjects;
		private ComboBox comboBoxImportObjects;
		private System.Windows.Forms.Label labelImportObjects;
		private GroupBox groupBoxConnection;
		private Button buttonBrowsePrintDriver;
		private TextBox textBoxPrintDriver;
		private System.Windows.Forms.Label labelPrintDriver;
		private CheckBox checkBoxDwg;
		private CheckBox checkBoxPdf;
		private CheckBox checkBoxDxf;
		private ComboBox comboBoxPrinter;
		private HelpProvider helpProvider;
		#endregion

		#region ТИПЫ
		/// <summary>
		/// These delegate types are exposed through the Delegate* properties, so code holding this
		/// form can call Invoke with them and have grid rows, progress, state and messages updated
		/// on the UI thread.
		/// </summary>
		public delegate void AddDrawing( int sort, string markDrw, string nmDrw, string typeDrw, string titleDrw );
		public delegate void AddModel( string markModel, string guidObject, string project, string packageDate );
		public delegate void AddPerson( string person );
		public delegate void CloseDialog();
		public delegate DialogResult MessageShow( MessageBoxIcon _messageBoxIcon, MessageBoxButtons _messageBoxButtons, List<string> _listText );
		public delegate void SetProgress( int max, bool update );
		public delegate void SetStateOfOperation( ExportImportStates state );
		/// <summary>
		/// setStateOfOperation turns each value into status text. Empty clears the label.
		/// </summary>
		public enum ExportImportStates {
			ScanningTeklaModel = 0,
			ScanningRelaticsModel = 1,
			ExportingFromTekla = 2,
			UploadingToRelatis = 3,
			ImportingToTekla = 4,
			FinishExport = 5,
			FinishImport = 6,
			ComparingModels = 7,
			FinishGetPackage = 8,
			CreatingPackages = 9,
			CreatingPackagesFinished = 10,
			ClearingTeklaModel = 11,
			Empty = 12
		}
		/// <summary>
		/// Matches GetExportImportSettings, so that method can be passed to Invoke as a typed
		/// delegate.
		/// </summary>
		private delegate ExportImportSettings SettingsGetter();
		private delegate void CloseRequestHandler( object _sender, EventArgs _e );
		/// <summary>
		/// Sent as the second item of the worker argument list. ViewLog selects DoWork_LoadModels,
		/// and ClearModel is the only kind that runs without toggling the buttons.
		/// </summary>
		private enum OperationKind {
			Export = 0,
			ExportDrawings = 1,
			Import = 2,
			GetPackage = 3,
			CreatePackages = 4,
			ViewLog = 5,
			ClearModel = 6
		}
		#endregion

		#region СВОЙСТВА
		/// <summary>
		/// Set once in the constructor, before any worker starts, so callers receive delegates that
		/// are already bound.
		/// </summary>
		public AddDrawing DelegateAddDrawing { get; private set; }
		public AddModel DelegateAddModel { get; private set; }
		public AddPerson DelegateAddPerson { get; private set; }
		public CloseDialog DelegateCloseDialog { get; private set; }
		public MessageShow DelegateMessageShow { get; private set; }
		public SetProgress DelegateSetProgress { get; private set; }
		public SetStateOfOperation DelegateSetState { get; private set; }
		/// <summary>
		/// Registered in the constructor. Its TeklaStructuresExit handler closes this form.
		/// </summary>
		public Tekla.Structures.Model.Events TSEvents { get; private set; }
		#endregion

		/// <summary>
		/// The order matters here. Controls are built first, then the base form is set up, and the
		/// model connection is checked before anything touches the model. After that the project
		/// GUID is ensured, the delegates and exit event are wired, and localization runs only once
		/// every control exists.
		/// </summary>
		public CyraRelExportImportML045Form() {
			this.InitializeComponent();
			base.InitializeForm();
			this.relaticsLog = new RelaticsLog();
			this.model = new Model();
			// Without a model connection the whole process ends with exit code -1 after the error
			// box, rather than showing a form that cannot work.
			if( !this.model.GetConnectionStatus() ) {
				MessageBox.Show( StringResources.LookupString( 61629 ), StringResources.LookupString( 61690 ), MessageBoxButtons.OK, MessageBoxIcon.Error );
				System.Environment.Exit( -1 );
			}
			// GUID проекта
			String guid = String.Empty;
			// Only the identifier is set. The user property below is read and written through the
			// object with ID 7.
			Beam beam = new Beam {
				Identifier = { ID = 7 }
			};
			beam.GetUserProperty( StringResources.LookupString( 61673 ), ref guid );
			// An empty value means no project GUID has been stored yet, so a new Guid is written
			// and later runs find it.
			if( guid == String.Empty )
				beam.SetUserProperty( StringResources.LookupString( 61673 ), Guid.NewGuid().ToString() );
			this.DelegateCloseDialog = new CloseDialog( this.methodForInvokeCloseDialog );
			this.DelegateSetProgress = new SetProgress( this.setProgressBar );
			this.DelegateSetState = new SetStateOfOperation( this.setStateOfOperation );
			this.DelegateAddDrawing = new AddDrawing( this.addDrawing );
			this.DelegateAddPerson = new AddPerson( this.addPerson );
			this.DelegateAddModel = new AddModel( this.addModel );
			this.DelegateMessageShow = new MessageShow( this.ShowMessage );
			this.delegateGetSettings = new SettingsGetter( this.GetExportImportSettings );
			this.rowsLoadedHandler = new CloseRequestHandler( this.selectCurrentModelRow );
			this.TSEvents = new Tekla.Structures.Model.Events();
			this.TSEvents.TeklaStructuresExit += new Tekla.Structures.Model.Events.TeklaStructuresExitDelegate( this.Events_TeklaStructuresExit );
			this.TSEvents.Register();
			this.localization = new CSLocalization( StringResources.LookupString( 61658 ) );
			// Runs after InitializeComponent so that every control created there gets its text
			// localized.
			this.localization.Localize( this );
			this.coordinator = new ModelSyncCoordinator();
			this.guidMappingForm = new GuidMappingForm( this.coordinator, this.localization );
			this.logViewer = new Log( String.Empty, TeklaStructures.MainWindow );
			new UIPosition( this, true );
			new UIHelp( this, this.helpProvider, this.saveLoad, StringResources.LookupString( 61756 ) );
			this.labelVersionValue.Text = cs_net_lib.Constants.GetProtectedVersion();
			this.cycleProgress = false;
		}

		#region МЕТОДЫ
		/// <summary>
		/// Paints every cell of one row, because DataGridView row colour is set per cell style
		/// here.
		/// </summary>
		private void setColorForRow( DataGridView _grid, int _row, Color _color ) {
			foreach( DataGridViewCell cell in _grid.Rows[_row].Cells ) {
				cell.Style.BackColor = _color;
			}
		}
		/// <summary>
		/// Rewrites the settings file on every close. With the save-password box checked it writes
		/// the "&lt;protected&gt;" marker, the encrypted login, the encrypted password, then email,
		/// host and service URL. Otherwise it writes a string-table line followed by the same three
		/// plain fields. The load handler depends on exactly this line order.
		/// </summary>
		private void Form_FormClosing( object _sender, FormClosingEventArgs _e ) {
			// Сохранение настроек
			String path = System.IO.Path.Combine( Application.LocalUserAppDataPath, "CyraRel_ML045.log" );
			if( this.checkBoxSavePassword.Checked ) {
				using( StreamWriter sw = new StreamWriter( path ) ) {
					sw.WriteLine( "<protected>" );
					sw.WriteLine( this.getEncrypt( this.textBoxLogin.Text, "PLACEHOLDER_LOGIN_PASSPHRASE" ) );
					sw.WriteLine( this.getEncrypt( this.textBoxPassword.Text, "PLACEHOLDER_PASSWORD_PASSPHRASE" ) );
					sw.WriteLine( this.textBoxEmail.Text );
					sw.WriteLine( this.textBoxHost.Text );
					sw.WriteLine( this.textBoxServiceUrl.Text );
				}
			}
			else {
				// The load handler takes the plain branch whenever the first line is not exactly
				// "<protected>", so only email, host and URL are kept in this layout.
				using( StreamWriter sw = new StreamWriter( path ) ) {
					sw.WriteLine( StringResources.LookupString( 61698 ) );
					sw.WriteLine( this.textBoxEmail.Text );
					sw.WriteLine( this.textBoxHost.Text );
					sw.WriteLine( this.textBoxServiceUrl.Text );
				}
			}

			// Disconnects only when a connection is ready, so closing without ever connecting
			// makes no server call.
			if( this.coordinator.IsReady )
				this.coordinator.DisconnectRelatics();
		}
		/// <summary>
		/// The loop selects tab indexes from Count-2 down to 0. With seven pages it visits 5, 4, 3,
		/// 2, 1, 0, never selects the last page, and leaves the first page showing. It then
		/// restores the connection fields from the settings file and sets defaults for the bound
		/// controls.
		/// </summary>
		private void CyraRelExportImportML045Form_Load( object _sender, EventArgs _e ) {
			// Инициализация вкладок
			for( int i = this.tabControl.TabPages.Count - 2; i > -1; i-- )
				this.tabControl.SelectedIndex = i;
			this.labelVersionValue.Text = cs_net_lib.Constants.GetProtectedVersion();
			// Загрузка настроек
			String path = System.IO.Path.Combine( Application.LocalUserAppDataPath, "CyraRel_ML045.log" );
			// With no file, the connection text boxes keep their designer values.
			if( File.Exists( path ) ) {
				using( StreamReader s = new StreamReader( path ) ) {
					// The marker line decides the layout. Lines after it are read in the same
					// order Form_FormClosing wrote them.
					if( s.ReadLine() == "<protected>") {
						this.checkBoxSavePassword.Checked = true;
						// Convert.FromBase64String inside getDecrypt throws when this line is not
						// Base64, so the login and password lines must come from getEncrypt.
						this.textBoxLogin.Text = this.getDecrypt( s.ReadLine(), "PLACEHOLDER_LOGIN_PASSPHRASE" );
						this.textBoxPassword.Text = this.getDecrypt( s.ReadLine(), "PLACEHOLDER_PASSWORD_PASSPHRASE" );
						this.textBoxEmail.Text = s.ReadLine();
						// An empty line falls back to a built-in default, and the same applies to
						// host and URL below.
						if( this.textBoxEmail.Text=="")
							this.textBoxEmail.Text = "user@mail.example";
						this.textBoxHost.Text = s.ReadLine();
						if( this.textBoxHost.Text=="")
							this.textBoxHost.Text = "workspace.example";
						this.textBoxServiceUrl.Text = s.ReadLine();
						if( this.textBoxServiceUrl.Text=="")
							this.textBoxServiceUrl.Text = "http://loader.workspace.example:8080/TSWKIT/Loader";
					}
					else {
						this.checkBoxSavePassword.Checked = false;
						this.textBoxEmail.Text = s.ReadLine();
						if( this.textBoxEmail.Text=="")
							this.textBoxEmail.Text = "user@mail.example";
						this.textBoxHost.Text = s.ReadLine();
						if( this.textBoxHost.Text=="")
							this.textBoxHost.Text = "workspace.example";
						this.textBoxServiceUrl.Text = s.ReadLine();
						if( this.textBoxServiceUrl.Text=="")
							this.textBoxServiceUrl.Text = "http://loader.workspace.example:8080/TSWKIT/Loader";
					}
				}
			}
			
			// Внутренние настройки
			this.SetAttributeValue( checkBoxExportBeams, true );
			this.SetAttributeValue( checkBoxExportPolyBeams, true );
			this.SetAttributeValue( checkBoxExportContourPlates, true );
			this.SetAttributeValue( checkBoxExportReferenceModels, true );
			this.SetAttributeValue( textBoxExportUdaInt, StringResources.LookupString( 61840 ) ); // UDA INT
			this.SetAttributeValue( textBoxExportUdaDouble, "" ); // UDA DOUBLE
			this.SetAttributeValue( textBoxExportUdaString, StringResources.LookupString( 61844 ) ); // UDA STRING
			this.SetAttributeValue( comboBoxExportObjects, 0); // кол-во объектов для экспорта (0 - все, 1 - выбранные)
			this.SetAttributeValue( checkBoxImportBeams, true ); // преобразовывать балки
			this.SetAttributeValue( checkBoxImportPolyBeams, true ); // преобразовывать полибалки
			this.SetAttributeValue( checkBoxImportContourPlates, true ); // преобразовывать контурные листы
			this.SetAttributeValue( checkBoxImportReferenceModels, true ); // референсные модели
			this.SetAttributeValue( textBoxImportUdaInt, StringResources.LookupString( 61840 ) ); // UDA INT
			this.SetAttributeValue( textBoxImportUdaDouble, "" ); // UDA DOUBLE
			this.SetAttributeValue( textBoxImportUdaString, StringResources.LookupString( 61844 ) ); // UDA STRING
			this.SetAttributeValue( comboBoxImportObjects, 0); // кол-во объектов для импорта (0 - все, 1 - выбранные)
			this.SetAttributeValue( comboBoxDrawingName, 0 ); // имя компл. чертежа
			this.SetAttributeValue( comboBoxDrawingDescription, 1 ); // описание компл. чертежа
			// Index 1 makes DrawingExportAsCurrent true, since GetExportImportSettings treats any
			// index other than 0 as true.
			this.SetAttributeValue( comboBoxDrawingExportAs, 1 ); // Опц. требования 
			this.SetAttributeValue( comboBoxCreateDrawingPackage, 0 ); // Создавать пакет дозагрузки
			this.SetAttributeValue( textBoxDrawingPackageName, "Sample_Company" ); // Имя пакета
			this.SetAttributeValue( comboBoxDrawingPackageMethod, 1 ); // Метод передачи пакета дозагрузки
			// Index 2 maps to DrawingUploadMethod.KeepLocalCopyAndUpload in
			// GetExportImportSettings.
			this.SetAttributeValue( comboBoxKeepLocal, 2 );
			this.SetAttributeValue( textBoxDrawingName, "${ZUSTR}" ); // Имя
			this.SetAttributeValue( textBoxDrawingDescription, "${ZUSTR}" ); // Описание
			this.SetAttributeValue( textBoxPrintDriver, "" );
			this.SetAttributeValue( checkBoxDwg, true ); // Экспортировать в DWG
			this.SetAttributeValue( checkBoxDxf, false ); // Экспортировать в DXF
			this.SetAttributeValue( checkBoxPdf, false ); // Экспортировать в PDF
			this.SetAttributeValue( textBoxPackageName, "Sample_Company" ); // Имя пакета
			this.SetAttributeValue( comboBoxSendMethod, 1 ); // Метод передачи пакета
		}
		/// <summary>
		/// Reverses getEncrypt. It uses Rijndael in CBC mode with a 32-byte key derived from pass
		/// by PasswordDeriveBytes with no salt, and uses the bytes of the fixed string as the IV.
		/// The same pass used for encrypting must be given here, or the padding check fails.
		/// </summary>
		private string getDecrypt( string input, string pass ) {
			string key = "PLACEHOLDER_IV16";
			string result;
			// Инициализация алгоритма AES
			System.Security.Cryptography.RijndaelManaged crypto = new System.Security.Cryptography.RijndaelManaged();
			// Включаем режим шифрования в качестве параметра для класса
			crypto.Mode = System.Security.Cryptography.CipherMode.CBC;
			// Задаем значение длины ключа, блока
			int keySize = 256;
			// Создаем ключ и IV
			byte[] _key = System.Text.Encoding.ASCII.GetBytes( key );
			// keySize / 8 = 32 bytes, so the derived key is a 256-bit key.
			byte[] rgbKey = new System.Security.Cryptography.PasswordDeriveBytes( pass, null ).GetBytes( keySize / 8 );
			// Создаем дешифровщика
			System.Security.Cryptography.ICryptoTransform decryptor = crypto.CreateDecryptor( rgbKey, _key );
			// Выходной поток в виде массива байт
			byte[] encrypted = Convert.FromBase64String( input );
			// Считывание массива байт в поток
			System.IO.MemoryStream msDecrypt = new System.IO.MemoryStream( encrypted );
			// Создание потока дешифровщика на основе MemoryStream
			System.Security.Cryptography.CryptoStream csDecrypt = new System.Security.Cryptography.CryptoStream( msDecrypt, decryptor,
			                                                     System.Security.Cryptography.CryptoStreamMode.Read );
			// Массив для хранения расшифрованного пароля
			byte[] transformed = new byte[encrypted.Length];
			// Считываем байты из потока в массив
			int readers = csDecrypt.Read( transformed, 0, transformed.Length );
			// Закрывам потоки
			msDecrypt.Close();
			csDecrypt.Close();
			// Only the first readers bytes hold plaintext, so decoding stops there.
			result = System.Text.Encoding.UTF8.GetString( transformed, 0, readers );
			return result;
		}
		/// <summary>
		/// Encodes input as UTF-8, encrypts it with the same key derivation and IV that getDecrypt
		/// uses, and returns Base64 text that fits on one line of the settings file. A 5-byte login
		/// pads to one 16-byte block, which becomes 24 Base64 characters. Empty input also gives
		/// one full padding block.
		/// </summary>
		private String getEncrypt( string input, string pass ) {
			String key = "PLACEHOLDER_IV16";
			// Инициализация алгоритма AES
			System.Security.Cryptography.RijndaelManaged crypto = new System.Security.Cryptography.RijndaelManaged();
			// Включаем режим шифрования в качестве параметра для класса
			crypto.Mode = System.Security.Cryptography.CipherMode.CBC;
			// Задаем значение длины ключа, блока
			int keySize = 256;
			// Создаем ключ и IV
			byte[] _key = System.Text.Encoding.UTF8.GetBytes( key );
			byte[] rgbKey = new System.Security.Cryptography.PasswordDeriveBytes( pass, null ).GetBytes( keySize / 8 );
			byte[] input1 = System.Text.Encoding.UTF8.GetBytes( input );
			// Создаем шифровщика
			System.Security.Cryptography.ICryptoTransform encryptor = crypto.CreateEncryptor( rgbKey, _key );
			// Создаем поток для Output <-> Байты
			System.IO.MemoryStream msEncrypt = new System.IO.MemoryStream();
			// Создаем поток шифровщика на основе MemoryStream
			System.Security.Cryptography.CryptoStream csEncrypt = new System.Security.Cryptography.CryptoStream( msEncrypt, encryptor,
			                                                      System.Security.Cryptography.CryptoStreamMode.Write );
			// Происходит само-шифровка строки
			csEncrypt.Write( input1, 0, input1.Length );
			// Данный параметр запускает однократное шифрование
			csEncrypt.FlushFinalBlock();
			//Результирующий массив содержит байты зашифрованной строки
			byte[] result = msEncrypt.ToArray();
			//Закрывам потоки
			msEncrypt.Close();
			csEncrypt.Close();
			return Convert.ToBase64String( result );
		}
		/// <summary>
		/// Reads SelectedIndex on the control's thread, using Invoke when called from the worker as
		/// DoWork_Export and DoWork_Import do. It returns 0 if the invoked delegate never sets
		/// index.
		/// </summary>
		private int getIndexComboBox( ComboBox _comboBox ) {
			int index = 0;
			
			if( _comboBox.InvokeRequired ) {
				this.Invoke( (MethodInvoker) delegate {
				             	index = _comboBox.SelectedIndex;
				             } );
			}
			else
				index = _comboBox.SelectedIndex;
			
			return index;
		}
		/// <summary>
		/// Splits a UDA field on spaces and commas and drops empty pieces. For example, "A, B  C"
		/// gives A, B, C, and an empty box gives an empty list.
		/// </summary>
		private List<string> getList( string _lineWithoutSplitter ) {
			List<string> list = new List<string>();
			list.AddRange( _lineWithoutSplitter.Split( new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries ) );
			return list;
		}
		/// <summary>
		/// Enables or disables all nine action buttons together. When called from the worker it
		/// marshals to the UI thread with Invoke.
		/// </summary>
		private void setEnableButttonEx( Boolean _b ) {
			if( this.InvokeRequired ) {
				this.Invoke( (MethodInvoker) delegate {
				             	this.buttonExport.Enabled = _b;
				             	this.buttonImport.Enabled = _b;
				             	this.buttonExportDrawings.Enabled = _b;
				             	this.buttonGetPackage.Enabled = _b;
				             	this.buttonCreatePackages.Enabled = _b;
				             	this.buttonAssignGuid.Enabled = _b;
				             	this.buttonAddCurrentModel.Enabled = _b;
				             	this.buttonRefreshModels.Enabled = _b;
				             	this.buttonCheckConnection.Enabled = _b;
				             } );
			}
			else {
				this.buttonExport.Enabled = _b;
				this.buttonImport.Enabled = _b;
				this.buttonExportDrawings.Enabled = _b;
				this.buttonGetPackage.Enabled = _b;
				this.buttonCreatePackages.Enabled = _b;
				this.buttonAssignGuid.Enabled = _b;
				this.buttonAddCurrentModel.Enabled = _b;
				this.buttonRefreshModels.Enabled = _b;
				this.buttonCheckConnection.Enabled = _b;
			}
		}
		/// <summary>
		/// Reconnects when there is no connection or errors are pending. It then either clears
		/// gridModels and loads the model list in the background, or reports the error.
		/// </summary>
		private void buttonRefreshModels_Click( object _sender, EventArgs _e ) {
			if( this.backgroundWorker.IsBusy == false ) {
				if( !this.coordinator.IsReady || AppState.Messages.Count > 0 )
					this.coordinator.ConnectToRelatics( this.textBoxLogin.Text, this.textBoxPassword.Text, this.textBoxEmail.Text, this.textBoxHost.Text, this.textBoxServiceUrl.Text );
				// Ready with no messages means go ahead. Ready with messages shows them and
				// disconnects, so the next click reconnects. Not ready gives a generic failure
				// message.
				if( this.coordinator.IsReady && AppState.Messages.Count == 0 ) {
					this.gridModels.Rows.Clear();
					List<object> list = new List<object>();
					list.Add( this );
					list.Add( OperationKind.ViewLog );
					this.backgroundWorker.RunWorkerAsync( list );
				}
				else if( this.coordinator.IsReady ) {
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, AppState.Messages );
					this.coordinator.DisconnectRelatics();
				}
				else {
					List<string> messages = new List<string>();
					messages.Add( "Не удалось соединиться с серверов!" );
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
				}
			}
		}
		/// <summary>
		/// Always reconnects with the current field values, even when already connected, and keeps
		/// the buttons disabled during the attempt. The same three outcomes as the other handlers
		/// are shown, and the buttons are re-enabled on every path.
		/// </summary>
		private void buttonCheckConnection_Click( object _sender, EventArgs _e ) {
			// Запрещаем кнопки, до тех пор пока не пройдем все проверки
			Boolean b = false;
			setEnableButttonEx( b );
			this.coordinator.ConnectToRelatics( this.textBoxLogin.Text, this.textBoxPassword.Text, this.textBoxEmail.Text, this.textBoxHost.Text, this.textBoxServiceUrl.Text );
			if( this.coordinator.IsReady && AppState.Messages.Count == 0 ) {
				List<string> messages = new List<string>();
				messages.Add( "Дождитесь ответа сервера..." );
				this.ShowMessage( MessageBoxIcon.Asterisk, MessageBoxButtons.OK, messages );
			}
			else if( this.coordinator.IsReady ) {
				List<string> messages = new List<string>();
				messages.Add( "Дождитесь ответа сервера..." );
				messages.Add( System.Environment.NewLine );
				messages.AddRange( AppState.Messages );
				this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
				this.coordinator.DisconnectRelatics();
			}
			else {
				List<string> messages = new List<string>();
				messages.Add( "Не удалось соединиться с серверов!" );
				this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
			}
			setEnableButttonEx( true );
		}
		private void buttonAddCurrentModel_Click( object _sender, EventArgs _e ) {
			if( this.backgroundWorker.IsBusy == false ) {
				if( !this.coordinator.IsReady || AppState.Messages.Count > 0 )
					this.coordinator.ConnectToRelatics( this.textBoxLogin.Text, this.textBoxPassword.Text, this.textBoxEmail.Text, this.textBoxHost.Text, this.textBoxServiceUrl.Text );
				if( this.coordinator.IsReady && AppState.Messages.Count == 0 ) {
					String number = "0.0.0.1";
					String cs = String.Empty;
					String title1 = String.Empty;
					String ID = this.coordinator.CreateModelRecord( number, cs, title1 );
					// An empty ID from CreateModelRecord is treated as failure and reported with
					// the string-table message below.
					if( ID != String.Empty ) {
						// Пишем данные
						this.gridModels.Rows.Add( new object[] {
						                          	number,
						                          	cs,
						                          	title1,
						                          	ID
						                          } );
						// Returns so the failure message after the block is not shown.
						return;
					}
					List<string> messages = new List<string>();
					messages.Add( StringResources.LookupString( 62068 ) );
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
				}
				else if( this.coordinator.IsReady ) {
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, AppState.Messages );
					this.coordinator.DisconnectRelatics();
				}
				else {
					List<string> messages = new List<string>();
					messages.Add( "Не удалось соединиться с серверов!" );
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
				}
			}
		}
		private void buttonCreatePackages_Click( object _sender, EventArgs _e ) {
			this.runOperation( OperationKind.CreatePackages );
		}
		private void buttonExport_Click( object _sender, EventArgs _e ) {
			this.runOperation( OperationKind.Export );
		}
		private void buttonImport_Click( object _sender, EventArgs _e ) {
			this.runOperation( OperationKind.Import );
		}
		/// <summary>
		/// Clears both package grids before the new results arrive. The busy check keeps the grids
		/// from being cleared while another operation is still writing to them.
		/// </summary>
		private void buttonGetPackage_Click( object _sender, EventArgs _e ) {
			if( this.backgroundWorker.IsBusy == false ) {
				this.gridDrawings.Rows.Clear();
				this.gridPersons.Rows.Clear();
				this.runOperation( OperationKind.GetPackage );
			}
		}
		/// <summary>
		/// Shared entry point for the simple operations. It packs the form and the kind into the
		/// two-item list that backgroundWorker_DoWork unpacks by position. An exception from
		/// starting the worker is caught and dropped, so the click then has no visible effect.
		/// </summary>
		private void runOperation( OperationKind _kind ) {
			if( this.backgroundWorker.IsBusy == false ) {
				if( !this.coordinator.IsReady || AppState.Messages.Count > 0 )
					this.coordinator.ConnectToRelatics( this.textBoxLogin.Text, this.textBoxPassword.Text, this.textBoxEmail.Text, this.textBoxHost.Text, this.textBoxServiceUrl.Text );
				if( this.coordinator.IsReady && AppState.Messages.Count == 0 ) {
					try {
						List<object> list = new List<object>();
						list.Add( this );
						list.Add( _kind );
						this.backgroundWorker.RunWorkerAsync( list );
					}
					catch(Exception ex) {
						ex.ToString();
					}
				}
				else if( this.coordinator.IsReady ) {
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, AppState.Messages );
					this.coordinator.DisconnectRelatics();
				}
				else {
					List<string> messages = new List<string>();
					messages.Add( "Не удалось соединиться с серверов!" );
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
				}
			}
		}
		private void comboBoxDrawingDescription_SelectedIndexChanged(object sender, EventArgs e)
        {
			// Index 8 maps to DrawingDataTypes.Custom in GetExportImportSettings, so the free-text
			// box is editable only then.
			textBoxDrawingDescription.Enabled = comboBoxDrawingDescription.SelectedIndex == 8;
        }

		private void comboBoxKeepLocal_SelectedIndexChanged( object _sender, EventArgs _e ) {
			// Index 0 is UploadFile, which needs no local folder. Both other choices keep a local
			// copy, so the path controls are enabled for them.
			this.textBoxCopyPath.Enabled = this.buttonBrowseCopyPath.Enabled = this.comboBoxKeepLocal.SelectedIndex != 0;
        }
        
        private void comboBoxDrawingName_SelectedIndexChanged(object sender, EventArgs e)
        {
			textBoxDrawingName.Enabled = comboBoxDrawingName.SelectedIndex == 8;
        }

        private void comboBoxCreateDrawingPackage_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 1 sets DrawingCreatePackage, so the package name and send method apply only
			// then.
			this.textBoxDrawingPackageName.Enabled = this.comboBoxDrawingPackageMethod.Enabled = this.comboBoxCreateDrawingPackage.SelectedIndex == 1;
		}       

		private void buttonBrowseCopyPath_Click( object _sender, EventArgs _e ) {
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			Model m=new Model();
			// Opens the folder dialog at the current model's folder. The chosen path is stored
			// through SetAttributeValue, the same route the bound defaults use.
			fbd.SelectedPath = m.GetInfo().ModelPath;
			if( fbd.ShowDialog() == DialogResult.OK )
				this.SetAttributeValue( this.textBoxCopyPath, fbd.SelectedPath );
		}
		private void buttonBrowsePrintDriver_Click( object _sender, EventArgs _e ) {
			OpenFileDialog ofd = new OpenFileDialog();
			// Limits the picker to .dll files. The chosen path is later checked with File.Exists
			// before a PDF export.
			ofd.Filter = "Classes files (*.dll)|*.dll";
			ofd.FilterIndex = 1;
			if( ofd.ShowDialog() == DialogResult.OK)
				this.SetAttributeValue( this.textBoxPrintDriver, ofd.FileName );
		}
     		
		/// <summary>
		/// Checks run in this order: at least one of DWG, DXF or PDF is checked; for PDF, the
		/// driver file exists and a printer is selected; the connection is ready; numbering is up
		/// to date. Each failed check shows a message and starts no worker.
		/// </summary>
		private void buttonExportDrawings_Click( object _sender, EventArgs _e ) {
			if( !this.checkBoxPdf.Checked && !this.checkBoxDwg.Checked && !this.checkBoxDxf.Checked ) {
				List<string> messages = new List<string>();
				messages.Add( StringResources.LookupString( 62191 ) );
				this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
				return;
			}
			if( this.checkBoxPdf.Checked ) {
				if( !File.Exists( this.textBoxPrintDriver.Text ) ) {
					List<string> messages = new List<string>();
					messages.Add( "Файл с чертежным оборудованием не найден!" );
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
					return;
				}
				if( this.comboBoxPrinter.SelectedItem == null || (String) this.comboBoxPrinter.SelectedItem == String.Empty ) {
					List<string> messages = new List<string>();
					messages.Add( "Укажите название оборудования!" );
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
					return;
				}
				// These shared values are set only when PDF is checked, so a run without PDF
				// leaves any earlier values in AppState unchanged.
				AppState.GhostscriptPath = this.textBoxPrintDriver.Text;
				AppState.PrinterName = (String) this.comboBoxPrinter.SelectedItem;
			}
			if( this.backgroundWorker.IsBusy == false ) {
				if( !this.coordinator.IsReady || AppState.Messages.Count > 0 )
					this.coordinator.ConnectToRelatics( this.textBoxLogin.Text, this.textBoxPassword.Text, this.textBoxEmail.Text, this.textBoxHost.Text, this.textBoxServiceUrl.Text );
				if( this.coordinator.IsReady && AppState.Messages.Count == 0 ) {
#pragma warning disable 618
					try {
						// Warning 618 is suppressed around this obsolete API call. The export
						// starts only when numbering is up to date; otherwise the user is asked to
						// run numbering first.
						if( Operation.IsNumberingUpToDateAll() ) {
							List<object> list = new List<object>();
							list.Add( this );
							list.Add( OperationKind.ExportDrawings );
							this.backgroundWorker.RunWorkerAsync( list );
						}
						else {
							List<string> messages = new List<string>();
							messages.Add("ClassName неактуальна!\nДля продолжения необходимо сделать Numbering\nи повторно запустить функцию.");
							this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
						}
					}
					catch(Exception ex) {
						ex.ToString();
					}
#pragma warning restore 618
				}
				else if( this.coordinator.IsReady ) {
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, AppState.Messages );
					this.coordinator.DisconnectRelatics();
				}
				else {
					List<string> messages = new List<string>();
					messages.Add( "Не удалось соединиться с серверов!" );
					this.ShowMessage( MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
				}
			}
		}
		
		/// <summary>
		/// Reads CS_GUID from the object with ID 7. Rows whose column 3 equals it turn yellow and
		/// the rest turn white. The last matching row is selected; with no match, row 0 is
		/// deselected. For example, with three rows where only row 1 matches, row 1 is yellow and
		/// selected. An empty CS_GUID skips all colouring.
		/// </summary>
		private void selectCurrentModelRow(object sender, EventArgs e)
		{
			if( this.gridModels.RowCount > 0 )
			{
				bool bst = false;
				int index = 0;
				String text = String.Empty;
				Beam b = new Beam {
					Identifier = { ID = 7 }
				};

				b.GetUserProperty( "CS_GUID", ref text );
				if(text != String.Empty) {
					int j=0;
					while(j<this.gridModels.Rows.Count) {
						if( (String)this.gridModels.Rows[j].Cells[3].Value == text ) {
							bst = true;
							index = j;
							setColorForRow( this.gridModels, j, Color.Yellow );
						}
						else
							setColorForRow( this.gridModels, j,Color.White  );
						j++;
					}
				}
				if(bst == true) {
					this.gridModels.Rows[index].Selected = true;
				}
				else {
					this.gridModels.Rows[0].Selected = false;
				}
			}
		}
		
		/// <summary>
		/// Needs a selected row, an idle worker and no mapping window already open. If the selected
		/// GUID differs from the model's CS_GUID, it stores the new GUID, re-highlights the grid
		/// and starts a background clear of all object GUIDs. The mapping window opens in either
		/// case.
		/// </summary>
		private void buttonAssignGuid_Click( object _sender, EventArgs _e ) {
			if( this.gridModels.RowCount > 0 && this.gridModels.SelectedRows.Count > 0 ) {
				// Запрещаем функционал во избежания конфликтов потоков
				if( this.backgroundWorker.IsBusy == false && this.guidMappingForm.IsHandleCreated == false ) {
					String text = (String) this.gridModels.SelectedRows[0].Cells[3].Value;
					if( text != String.Empty ) {
						// GUID из Теклы
						Beam b = new Beam {
							Identifier = { ID = 7 }
						};
						String guid_Tekla = String.Empty;
						b.GetUserProperty( "CS_GUID", ref guid_Tekla );
						// When the GUID is unchanged, no clearing runs, but the mapping window
						// still opens below.
						if( guid_Tekla != text ) {
							b.SetUserProperty( "CS_GUID", text );
							this.selectCurrentModelRow( _sender, _e );
							List<object> list = new List<object>();
							list.Add( this );
							list.Add( OperationKind.ClearModel );
							this.backgroundWorker.RunWorkerAsync( list );
						}
						// Buttons stay disabled while the mapping window is open, and
						// guidMappingForm_FormClosing re-enables them. This disable also covers
						// the ClearModel run, which does not toggle buttons itself.
						this.setEnableButttonEx( false );
						this.guidMappingForm = new GuidMappingForm( this.coordinator, this.localization );
						this.guidMappingForm.FormClosing += this.guidMappingForm_FormClosing;
						this.guidMappingForm.Show(TeklaStructures.MainWindow);
					}
				}
			}
		}
		/// <summary>
		/// Rebuilds the list from the printer catalog on every click. It keeps only names whose
		/// upper-case form contains "D-", so "d-a3" and "D-A4" stay while "X" is dropped. The
		/// earlier choice stays selected if it is still listed; otherwise index 0 is selected.
		/// </summary>
		private void comboBoxPrinter_Click( object sender, EventArgs e ) {
			Tekla.Structures.Catalogs.CatalogHandler c = new CatalogHandler();
			if( c.GetConnectionStatus()) {
				String namePrint = (String)this.comboBoxPrinter.SelectedItem;
				int index = 0;
				this.comboBoxPrinter.Items.Clear();
				Tekla.Structures.Catalogs.PrinterItemEnumerator pi = c.GetPrinterItems();
				while( pi.MoveNext() ) {
					try {
						if( pi.Current != null && pi.Current.Name.ToUpper().Contains( "D-" ) ) {
							this.comboBoxPrinter.Items.Add( pi.Current.Name );
							if( pi.Current.Name == namePrint )
								index = this.comboBoxPrinter.Items.Count - 1;
						}
					}
					catch {
					}
				}
				try {
					// With an empty list, setting index 0 throws, and the empty catch leaves the
					// box with nothing selected.
					this.comboBoxPrinter.SelectedIndex = index;
				}
				catch {
				}
			}
		}
		/// <summary>
		/// Runs on the worker thread and unpacks the list built by the start methods: item 0 is the
		/// form and item 1 the OperationKind. Each kind except ClearModel disables the buttons
		/// before its DoWork_ method and re-enables them after. A kind not listed does nothing.
		/// </summary>
		private void backgroundWorker_DoWork( object sender, DoWorkEventArgs e ) {
			List<object> list = e.Argument as List<object>;
			CyraRelExportImportML045Form form = list[0] as CyraRelExportImportML045Form;
			OperationKind kind = (OperationKind)list[1];
			if( kind == OperationKind.CreatePackages ) {
				this.setEnableButttonEx( false );
				this.DoWork_CreatePackages( form );
				this.setEnableButttonEx( true );
				return;
			}
			if( kind == OperationKind.Export ) {
				this.setEnableButttonEx( false );
				this.DoWork_Export( form );
				this.setEnableButttonEx( true );
				return;
			}
			if( kind == OperationKind.ExportDrawings ) {
				this.setEnableButttonEx( false );
				this.DoWork_ExportDrawings( form );
				this.setEnableButttonEx( true );
				return;
			}
			if( kind == OperationKind.ViewLog ) {
				this.setEnableButttonEx( false );
				this.DoWork_LoadModels( form );
				this.setEnableButttonEx( true );
				return;
			}
			if( kind == OperationKind.GetPackage ) {
				this.setEnableButttonEx( false );
				this.DoWork_GetPackage( form );
				this.setEnableButttonEx( true );
				return;
			}
			if( kind == OperationKind.Import ) {
				this.setEnableButttonEx( false );
				this.DoWork_Import( form );
				this.setEnableButttonEx( true );
				return;
			}
			// No button toggling here, because buttonAssignGuid_Click manages the button state
			// around this run.
			if( kind == OperationKind.ClearModel ) {
				this.DoWork_ClearModel();
				return;
			}
		}
		
		/// <summary>
		/// Reads the drawing settings on the UI thread and takes the package name from its box. It
		/// collects checked person rows and checked drawing rows, and creates packages only when
		/// both lists are non-empty. Any other case shows which selection is missing and turns off
		/// SaveLog, so completion neither saves nor shows the log.
		/// </summary>
		private void DoWork_CreatePackages( CyraRelExportImportML045Form _form ) {
			this.model = new Model();
			
			// Берем настройки с формы
			ExportImportSettings settings = (ExportImportSettings) _form.Invoke( _form.delegateGetSettings );
			settings.ShowLogFile = true;
			settings.PackageName = this.textBoxPackageName.Text;
			
			// Создаем журнал
			this.relaticsLog = new RelaticsLog();
			this.relaticsLog.TypeOperation = RelaticsLog.OperationType.CreatingPackages;
			this.relaticsLog.StartOperation = DateTime.Now;
			
			// Собираем отмеченные строки
			List<int> indexsModels = new List<int>();
			List<int> indexsDrw = new List<int>();
			for( int i = 0; i < this.gridPersons.RowCount;i++ ) {
				// The cast relies on addPerson and addDrawing storing a bool false in the
				// check-box cells.
				if( (bool)this.gridPersons.Rows[i].Cells[0].Value )
					indexsModels.Add( i );
			}
			for( int i = 0; i < this.gridDrawings.RowCount; i++ ) {
				if( (bool)this.gridDrawings.Rows[i].Cells[2].Value )
					indexsDrw.Add( i );
			}
			
			// Если указано что делать
			if( indexsDrw.Count > 0 && indexsModels.Count > 0 ) {
				_form.Invoke( this.DelegateSetState, ExportImportStates.CreatingPackages );
							
				// Создание пакетов
				this.coordinator.ExportPersonPackages( indexsDrw, indexsModels, _form, settings, this.backgroundWorker, this.relaticsLog );
				
			}
			// Если ничего не указано
			else if( indexsDrw.Count == 0 && indexsModels.Count == 0 ) {
				this.relaticsLog.SaveLog = false;
				List<string> messages = new List<string>();
				messages.Add( "Выберите комплекты чертежей и модели, которые Вы хотите выгрузить?" );
				_form.Invoke( _form.DelegateMessageShow, MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
			}
			// Если не указаны чертежи
			else if( indexsDrw.Count == 0 ) {
				this.relaticsLog.SaveLog = false;
				List<string> messages = new List<string>();
				messages.Add( "Выберите комплекты чертежей, которые Вы хотите выгрузить?" );
				_form.Invoke( _form.DelegateMessageShow, MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
			}
			// Если не указаны модели
			else{
				this.relaticsLog.SaveLog = false;
				List<string> messages = new List<string>();
				messages.Add( "Выберите модели, которые Вы хотите выгрузить?" );
				_form.Invoke( _form.DelegateMessageShow, MessageBoxIcon.Error, MessageBoxButtons.OK, messages );
			}
			// Sent on every path, so the status label always shows the finished state, even after
			// a selection error.
			_form.Invoke( this.DelegateSetState, ExportImportStates.CreatingPackagesFinished );
			
			// Закрываем журнал
			this.relaticsLog.EndOperation = DateTime.Now;
		}
		/// <summary>
		/// Builds settings from the Export tab and scans either all objects or the user's
		/// selection, depending on comboBoxExportObjects. It then runs the Tekla scan, the model
		/// scan and ComparePartsAndExport in that order, because the comparison works on what both
		/// scans collected.
		/// </summary>
		private void DoWork_Export( CyraRelExportImportML045Form _form ) {
			this.model = new Model();
			
			// Берем настройки с формы
			ExportImportSettings settings = new ExportImportSettings();
			settings.GetBeams = this.checkBoxExportBeams.Checked;
			settings.GetPolyBeams = this.checkBoxExportPolyBeams.Checked;
			settings.GetContourPlates = this.checkBoxExportContourPlates.Checked;
			settings.GetReferenceModels = this.checkBoxExportReferenceModels.Checked;
			settings.UDAInt = this.getList( this.textBoxExportUdaInt.Text );
			settings.UDADouble = this.getList( this.textBoxExportUdaDouble.Text );
			settings.UDAString = this.getList( this.textBoxExportUdaString.Text );
			settings.ShowLogFile = true;
			settings.UseAllTeklaObject = (this.getIndexComboBox( this.comboBoxExportObjects ) == 0);
			
			// Вся модель или выбранные объекты
			ModelObjectEnumerator objects = null;
			if( settings.UseAllTeklaObject )
				objects = this.model.GetModelObjectSelector().GetAllObjects();
			else
				objects = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
			// SelectInstances is set to false on the enumerator before it is handed to
			// StartTeklaScan.
			objects.SelectInstances = false;
			
			// Создаем журнал
			this.relaticsLog = new RelaticsLog();
			this.relaticsLog.TypeOperation = RelaticsLog.OperationType.Export;
			this.relaticsLog.StartOperation = DateTime.Now;
			
			// Выполняем
			_form.Invoke( this.DelegateSetProgress, objects.GetSize(), false );
			
			_form.Invoke( this.DelegateSetState, ExportImportStates.ScanningTeklaModel );
			
			this.coordinator.StartTeklaScan( this.model, this.backgroundWorker, objects, settings, this.relaticsLog, ModelSyncCoordinator.ScanMode.Default );
			this.coordinator.StartModelScan( this.model, settings, this.relaticsLog, ModelSyncCoordinator.ScanMode.Default );
			
			// Сравниваем и выгружаем
			this.coordinator.ComparePartsAndExport( this.backgroundWorker, _form, this.relaticsLog );
			
			// Сообщаем
			_form.Invoke( this.DelegateSetState, ExportImportStates.FinishExport );
			
			// Закрываем журнал
			this.relaticsLog.EndOperation = DateTime.Now;
		}
		
		/// <summary>
		/// Always scans every model object, and uses ScanMode.Alternate for both scans before
		/// ExportModelArchive builds and sends the drawing output.
		/// </summary>
		private void DoWork_ExportDrawings( CyraRelExportImportML045Form _form ) {
			this.model = new Model();

			// Берем настройки с формы
			ExportImportSettings settings = (ExportImportSettings) _form.Invoke( _form.delegateGetSettings );
			settings.ShowLogFile = true;
			
			ModelObjectEnumerator objects = this.model.GetModelObjectSelector().GetAllObjects();
			objects.SelectInstances = false;
			
			// Создаем журнал
			this.relaticsLog = new RelaticsLog();
			this.relaticsLog.TypeOperation = RelaticsLog.OperationType.ExportDrawings;
			this.relaticsLog.StartOperation = DateTime.Now;
			
			this.coordinator.StartTeklaScan( this.model, this.backgroundWorker, objects, settings, this.relaticsLog, ModelSyncCoordinator.ScanMode.Alternate );
			this.coordinator.StartModelScan( this.model, settings, this.relaticsLog, ModelSyncCoordinator.ScanMode.Alternate );
			
			// Создаем и выгружаем файл
			this.coordinator.ExportModelArchive( this.backgroundWorker, this, settings, this.relaticsLog );
			
			// Сообщаем
			_form.Invoke( this.DelegateSetState, ExportImportStates.FinishExport );
			
			// Закрываем журнал
			this.relaticsLog.EndOperation = DateTime.Now;
		}
		/// <summary>
		/// Keeps the previous log but turns off SaveLog, so loading the list never writes a log.
		/// The highlight handler runs on the UI thread only after LoadModelRows has returned.
		/// </summary>
		private void DoWork_LoadModels( CyraRelExportImportML045Form _form ) {
			this.model = new Model();
			this.relaticsLog.SaveLog = false;
			
			this.coordinator.LoadModelRows( this.backgroundWorker, _form );
			
			this.Invoke( this.rowsLoadedHandler, this, new EventArgs() );
		}
		/// <summary>
		/// Scans only the model side with default settings. The bar is set to 100 in wrapping mode
		/// because this operation has no known object count.
		/// </summary>
		private void DoWork_GetPackage( CyraRelExportImportML045Form _form ) {
			this.model = new Model();
			ExportImportSettings settings = new ExportImportSettings();
			settings.ShowLogFile = true;
			
			// Создаем журнал
			this.relaticsLog = new RelaticsLog();
			this.relaticsLog.SaveLog = false;
			this.relaticsLog.TypeOperation = RelaticsLog.OperationType.GetPackagesInfo;
			this.relaticsLog.StartOperation = DateTime.Now;
			
			// Выполняем
			_form.Invoke( this.DelegateSetProgress, 100, true );
			
			_form.Invoke( this.DelegateSetState, ExportImportStates.ScanningRelaticsModel );
			
			this.coordinator.StartModelScan( this.model, settings, this.relaticsLog, ModelSyncCoordinator.ScanMode.Alternate );
			
			// Receives the form, so the results can be written back into the package grids.
			this.coordinator.UpdateFormFromResults( _form, settings, this.relaticsLog );
			
			_form.Invoke( this.DelegateSetState, ExportImportStates.FinishGetPackage );
			
			// Закрываем журнал
			this.relaticsLog.EndOperation = DateTime.Now;
		}
		/// <summary>
		/// Follows DoWork_Export but reads the Import tab controls and ends with ImportModelChanges
		/// instead of a comparison and export.
		/// </summary>
		private void DoWork_Import( CyraRelExportImportML045Form _form ) {
			this.model = new Model();
			
			// Берем настройки с формы
			ExportImportSettings settings = new ExportImportSettings();
			settings.GetBeams = this.checkBoxImportBeams.Checked;
			settings.GetPolyBeams = this.checkBoxImportPolyBeams.Checked;
			settings.GetContourPlates = this.checkBoxImportContourPlates.Checked;
			settings.GetReferenceModels = this.checkBoxImportReferenceModels.Checked;
			settings.UDAInt = this.getList( this.textBoxImportUdaInt.Text );
			settings.UDADouble = this.getList( this.textBoxImportUdaDouble.Text );
			settings.UDAString = this.getList( this.textBoxImportUdaString.Text );
			settings.ShowLogFile = true;
			settings.UseAllTeklaObject = (this.getIndexComboBox( this.comboBoxImportObjects ) == 0);
			
			// Вся модель или выбранные объекты
			ModelObjectEnumerator objects = null;
			if( settings.UseAllTeklaObject )
				objects = this.model.GetModelObjectSelector().GetAllObjects();
			else
				objects = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
			objects.SelectInstances = false;
			
			// Создаем журнал
			this.relaticsLog = new RelaticsLog();
			this.relaticsLog.TypeOperation = RelaticsLog.OperationType.Import;
			this.relaticsLog.StartOperation = DateTime.Now;
			
			// Выполняем
			_form.Invoke( this.DelegateSetProgress, objects.GetSize(), false );
			
			_form.Invoke( this.DelegateSetState, ExportImportStates.ScanningTeklaModel );
			
			this.coordinator.StartTeklaScan( this.model, this.backgroundWorker, objects, settings, this.relaticsLog, ModelSyncCoordinator.ScanMode.Default );
			this.coordinator.StartModelScan( this.model, settings, this.relaticsLog, ModelSyncCoordinator.ScanMode.Default );
			
			// Загружаем изменения
			this.coordinator.ImportModelChanges( this.backgroundWorker, _form, this.relaticsLog );
			
			// Сообщаем
			_form.Invoke( this.DelegateSetState, ExportImportStates.FinishImport );
			
			// Закрываем журнал
			this.relaticsLog.EndOperation = DateTime.Now;
		}
		
		/// <summary>
		/// Resets CS_GUID to DEF_STR on every object. For objects whose exact type is
		/// ReferenceModel, it also resets each child. Each object has its own try, so one failure
		/// does not stop the loop.
		/// </summary>
		private void DoWork_ClearModel() {
			this.model = new Model();
			this.relaticsLog.SaveLog = false;
			
			Tekla.Structures.Model.ModelObjectEnumerator colAllParts = this.model.GetModelObjectSelector().GetAllObjects();
			colAllParts.SelectInstances = false;
			while( colAllParts.MoveNext() ) {
				try{
					if( colAllParts.Current != null ) {
						ModelObject b1 = colAllParts.Current;
						if( b1 != null ) {
							b1.SetUserProperty( "CS_GUID", cs_net_lib.Constants.DEF_STR );
							if( b1.GetType() == typeof( ReferenceModel ) ) {
								ModelObjectEnumerator childrens = ( b1 as ReferenceModel ).GetChildren();
								childrens.SelectInstances = false;
								while( childrens.MoveNext() ) {
									try{
										// When setting the property on a child returns false, it
										// is retried through a Beam that carries only the child's
										// GUID and ID.
										if( childrens.Current != null && childrens.Current.SetUserProperty( "CS_GUID", cs_net_lib.Constants.DEF_STR ) == false) {
											Part beam2 = new Beam();
											beam2.Identifier.GUID = childrens.Current.Identifier.GUID;
											beam2.Identifier.ID = childrens.Current.Identifier.ID;
											beam2.SetUserProperty( "CS_GUID", cs_net_lib.Constants.DEF_STR );
										}
									}
									catch { }
								}
							}
						}
					}
				}
				catch { }
			}
		}
		/// <summary>
		/// Runs on the thread that started the worker. The log is saved and shown only when the
		/// finished operation left SaveLog true. The bar is then reset.
		/// </summary>
		private void backgroundWorker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e ) {
			// Запись журнала в файл
			if( relaticsLog.SaveLog ) {
				this.relaticsLog.SaveResult( model );
				this.logViewer.ShowLog( this.relaticsLog.GetMessage( this.model ) );
			}
			
			this.progressBar.Value = 0;
			this.progressBar.Maximum = 0;
		}
		
		/// <summary>
		/// Each report moves the bar by exactly one, whatever percentage was passed. In wrapping
		/// mode, a Value of 100 with Maximum 100 goes back to 0. Without wrapping, stepping past
		/// Maximum throws, the throw is caught, and the bar stays full.
		/// </summary>
		private void backgroundWorker_ProgressChanged( object sender, ProgressChangedEventArgs e ) {
			if( this.cycleProgress == true && this.progressBar.Value + 1 > this.progressBar.Maximum ) {
				this.progressBar.Value = 0;
				return;
			}
			try {
				this.progressBar.Value++;
			}
			catch( Exception ex ) {
				ex.ToString();
			}
		}
		/// <summary>
		/// Values follow the column order Sort, Mark, Selected, Name, Type, Title. The check box
		/// starts as false, and the sort value is stored as text.
		/// </summary>
		private void addDrawing( int sort, string markDrw,string nmDrw,string typeDrw, string titleDrw ) {
			this.gridDrawings.Rows.Add( new object[] {
			                   	sort.ToString(),
			                   	markDrw,
			                   	false,
			                   	nmDrw,
			                   	typeDrw,
			                   	titleDrw
			                   } );
		}
		/// <summary>
		/// Values follow the column order name, description, owner, GUID, so packageDate lands in
		/// column 3, the column read as the model GUID elsewhere.
		/// </summary>
		private void addModel(string markModel, string guidObject,string project, string packageDate) {
			this.gridModels.Rows.Add( new object[] {
			                   	markModel,
			                   	guidObject,
			                   	project,
			                   	packageDate
			                   } );
		}
		/// <summary>
		/// The check box starts as false, which DoWork_CreatePackages later reads with a bool cast.
		/// </summary>
		private void addPerson( string person ) {
			this.gridPersons.Rows.Add( new object[] {
			                   	false,
			                   	person
			                   } );
		}
		private void methodForInvokeCloseDialog() {
			// Close is run through Invoke, so it executes on the form's thread whatever thread
			// raised the exit event.
			this.Invoke( (MethodInvoker) this.Close);
		}
		/// <summary>
		/// Maps the drawing and package combo boxes to settings values. An index not listed, such
		/// as -1 when nothing is selected, leaves that field at whatever a new ExportImportSettings
		/// holds. It must run on the UI thread, which is why worker code calls it through
		/// delegateGetSettings.
		/// </summary>
		private ExportImportSettings GetExportImportSettings() {
			ExportImportSettings exportImportSettings = new ExportImportSettings();
			
			switch( this.comboBoxSendMethod.SelectedIndex ) {
				case 0:
					exportImportSettings.SendOption = ExportImportSettings.SendOptions.FTP;
					break;
				case 1:
					exportImportSettings.SendOption = ExportImportSettings.SendOptions.Mail;
					break;
				case 2:
					exportImportSettings.SendOption = ExportImportSettings.SendOptions.TransferService;
					break;
			}
			
			// Имя комплекта
			if( this.comboBoxDrawingName.SelectedIndex == 0 ) {
				exportImportSettings.DrawingName = ExportImportSettings.DrawingDataTypes.Name;
			}
			else if( this.comboBoxDrawingName.SelectedIndex == 1 ) {
				exportImportSettings.DrawingName = ExportImportSettings.DrawingDataTypes.Mark;
			}
			else if( this.comboBoxDrawingName.SelectedIndex == 2 ) {
				exportImportSettings.DrawingName = ExportImportSettings.DrawingDataTypes.Type;
			}
			else if( this.comboBoxDrawingName.SelectedIndex == 3 ) {
				exportImportSettings.DrawingName = ExportImportSettings.DrawingDataTypes.Title1;
			}
			else if( this.comboBoxDrawingName.SelectedIndex == 4 ) {
				exportImportSettings.DrawingName = ExportImportSettings.DrawingDataTypes.Title2;
			}
			else if( this.comboBoxDrawingName.SelectedIndex == 5 ) {
				exportImportSettings.DrawingName = ExportImportSettings.DrawingDataTypes.Title3;
			}
			else if( this.comboBoxDrawingName.SelectedIndex == 6 ) {
				exportImportSettings.DrawingName = ExportImportSettings.DrawingDataTypes.Title1Title2Title3;
			}
			else if( this.comboBoxDrawingName.SelectedIndex == 7 ) {
				exportImportSettings.DrawingName = ExportImportSettings.DrawingDataTypes.Comment;
			}
			else if( this.comboBoxDrawingName.SelectedIndex == 8 ) {
				exportImportSettings.DrawingName = ExportImportSettings.DrawingDataTypes.Custom;
			}
			
			// Описание комплекта
			if( this.comboBoxDrawingDescription.SelectedIndex == 0 ) {
				exportImportSettings.DrawingDescription = ExportImportSettings.DrawingDataTypes.Name;
			}
			else if( this.comboBoxDrawingDescription.SelectedIndex == 1 ) {
				exportImportSettings.DrawingDescription = ExportImportSettings.DrawingDataTypes.Mark;
			}
			else if( this.comboBoxDrawingDescription.SelectedIndex == 2 ) {
				exportImportSettings.DrawingDescription = ExportImportSettings.DrawingDataTypes.Type;
			}
			else if( this.comboBoxDrawingDescription.SelectedIndex == 3 ) {
				exportImportSettings.DrawingDescription = ExportImportSettings.DrawingDataTypes.Title1;
			}
			else if( this.comboBoxDrawingDescription.SelectedIndex == 4 ) {
				exportImportSettings.DrawingDescription = ExportImportSettings.DrawingDataTypes.Title2;
			}
			else if( this.comboBoxDrawingDescription.SelectedIndex == 5 ) {
				exportImportSettings.DrawingDescription = ExportImportSettings.DrawingDataTypes.Title3;
			}
			else if( this.comboBoxDrawingDescription.SelectedIndex == 6 ) {
				exportImportSettings.DrawingDescription = ExportImportSettings.DrawingDataTypes.Title1Title2Title3;
			}
			else if( this.comboBoxDrawingDescription.SelectedIndex == 7 ) {
				exportImportSettings.DrawingDescription = ExportImportSettings.DrawingDataTypes.Comment;
			}
			else if( this.comboBoxDrawingDescription.SelectedIndex == 8 ) {
				exportImportSettings.DrawingDescription = ExportImportSettings.DrawingDataTypes.Custom;
			}
			
			// Index 0 gives false and any other index gives true.
			exportImportSettings.DrawingExportAsCurrent = this.comboBoxDrawingExportAs.SelectedIndex != 0;
			
			exportImportSettings.DrawingCreatePackage = this.comboBoxCreateDrawingPackage.SelectedIndex == 1;

			switch( this.comboBoxDrawingPackageMethod.SelectedIndex ) {
				case 0:
					exportImportSettings.DrawingPackageMethod = ExportImportSettings.SendOptions.FTP;
					break;
				case 1:
					exportImportSettings.DrawingPackageMethod = ExportImportSettings.SendOptions.Mail;
					break;
				case 2:
					exportImportSettings.DrawingPackageMethod = ExportImportSettings.SendOptions.TransferService;
					break;
			}
			exportImportSettings.DrawingPackageName= this.textBoxDrawingPackageName.Text;
			// Both expressions are parsed whatever the combo choice, even when the name or
			// description is not Custom.
			exportImportSettings.DrawingNameCommands = exportImportSettings.ParseExpression( this.textBoxDrawingName.Text );
			exportImportSettings.DrawingDescriptionCommands = exportImportSettings.ParseExpression( this.textBoxDrawingDescription.Text );
			switch( this.comboBoxKeepLocal.SelectedIndex ) {
				case 0:
					exportImportSettings.DrawingKeepLocal = ExportImportSettings.DrawingUploadMethod.UploadFile;
					break;
				case 1:
					exportImportSettings.DrawingKeepLocal = ExportImportSettings.DrawingUploadMethod.KeepLocalCopyWithoutUpload;
					break;
				case 2:
					exportImportSettings.DrawingKeepLocal = ExportImportSettings.DrawingUploadMethod.KeepLocalCopyAndUpload;
					break;
			}
			// The copy path is passed on only when the folder exists, so a missing or mistyped
			// path leaves DrawingKeepCopyPath unset.
			if( Directory.Exists( this.textBoxCopyPath.Text ) ) {
				exportImportSettings.DrawingKeepCopyPath = this.textBoxCopyPath.Text;
			}
			exportImportSettings.DrawingExportDWG = this.checkBoxDwg.Checked;
			exportImportSettings.DrawingExportDXF = this.checkBoxDxf.Checked;
			exportImportSettings.DrawingExportPDF = this.checkBoxPdf.Checked;
			
			return exportImportSettings;
		}
		
		private void guidMappingForm_FormClosing( object _sender, System.EventArgs _e ) {
			this.setEnableButttonEx( true );
		}
		/// <summary>
		/// A max below 1 becomes 100, so a count of 0 from GetSize still gives a usable bar. The
		/// update flag chooses wrapping mode for backgroundWorker_ProgressChanged.
		/// </summary>
		private void setProgressBar( int max, bool update ) {
			int val = max;
			if( val < 1 ) {
				val = 100;
			}
			this.cycleProgress = update;
			this.progressBar.Value = 0;
			this.progressBar.Maximum = val;
		}
		/// <summary>
		/// Picks the text for the state and passes it through localization.GetText before showing
		/// it. Empty shows a blank label.
		/// </summary>
		private void setStateOfOperation( ExportImportStates state ) {
			String txt = String.Empty;
			switch( state ) {
				case ExportImportStates.ScanningTeklaModel:
					txt = "Сканирование модели Tekla";
					break;
				case ExportImportStates.ScanningRelaticsModel:
					txt = "Сканирование модели Relatis";
					break;
				case ExportImportStates.ExportingFromTekla:
					txt = "Выгрузка из Tekla";
					break;
				case ExportImportStates.UploadingToRelatis:
					txt = "Загрузка в Relatis";
					break;
				case ExportImportStates.ImportingToTekla:
					txt = "Загрузка в Tekla";
					break;
				case ExportImportStates.FinishExport:
					txt = "Экспорт завершен";
					break;
				case ExportImportStates.FinishImport:
					txt = "Импорт завершен";
					break;
				case ExportImportStates.ComparingModels:
					txt = "Сравнение моделей";
					break;
				case ExportImportStates.FinishGetPackage:
					txt = "Получение пакета завершено";
					break;
				case ExportImportStates.CreatingPackages:
					txt = "Подготавливаем пакеты к выгрузке в Релатис";
					break;
				case ExportImportStates.CreatingPackagesFinished:
					txt = "Пакеты к выгрузке подготовлены";
					break;
				case ExportImportStates.ClearingTeklaModel:
					txt = "Очистка модели Tekla";
					break;
				case ExportImportStates.Empty:
					txt = String.Empty;
					break;
			}
			this.labelState.Text = this.localization.GetText( txt );
		}
		/// <summary>
		/// Localizes each item and joins them with no separator, so callers add Environment.NewLine
		/// themselves when they want line breaks. The form title is used as the caption.
		/// </summary>
		private DialogResult ShowMessage( MessageBoxIcon _messageBoxIcon, MessageBoxButtons _messageBoxButtons,
		                                  List<string> _listText ) {
			String tmp = String.Empty;
			foreach( string item in _listText ) {
				tmp += this.localization.GetText( item );
			}
			return MessageBox.Show( tmp, this.Text, _messageBoxButtons, _messageBoxIcon );
		}
		private void Events_TeklaStructuresExit() {
			this.DelegateCloseDialog();
		}
		/// <summary>
		/// Disposes the designer container first, then the base form.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && this.components != null )
				this.components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region ФОРМА
		/// <summary>
		/// Builds the seven tabs in the order Export, Import, Drawings, Packages, Models, Settings,
		/// About; the load handler's tab loop depends on this order. Controls given attribute names
		/// through structuresExtender are bound as dialog attributes. Those given null, such as the
		/// connection fields, rely on the file from Form_FormClosing instead. gridModels is
		/// read-only single-select, so SelectedRows[0] is the only selected row.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( CyraRelExportImportML045Form ) );
			this.saveLoad = new Tekla.Structures.Dialog.UIControls.SaveLoad();
			this.tabControl = new TabControl();
			this.tabPageExport = new TabPage();
			this.groupBoxExport = new GroupBox();
			this.comboBoxExportObjects = new ComboBox();
			this.labelExportObjects = new System.Windows.Forms.Label();
			this.checkBoxExportReferenceModels = new CheckBox();
			this.labelExportUdaString = new System.Windows.Forms.Label();
			this.textBoxExportUdaString = new TextBox();
			this.labelExportUdaDouble = new System.Windows.Forms.Label();
			this.textBoxExportUdaDouble = new TextBox();
			this.labelExportUdaInt = new System.Windows.Forms.Label();
			this.textBoxExportUdaInt = new TextBox();
			this.checkBoxExportContourPlates = new CheckBox();
			this.checkBoxExportPolyBeams = new CheckBox();
			this.checkBoxExportBeams = new CheckBox();
			this.buttonExport = new Button();
			this.tabPageImport = new TabPage();
			this.groupBoxImport = new GroupBox();
			this.comboBoxImportObjects = new ComboBox();
			this.labelImportObjects = new System.Windows.Forms.Label();
			this.checkBoxImportReferenceModels = new CheckBox();
			this.labelImportUdaString = new System.Windows.Forms.Label();
			this.textBoxImportUdaString = new TextBox();
			this.labelImportUdaDouble = new System.Windows.Forms.Label();
			this.textBoxImportUdaDouble = new TextBox();
			this.labelImportUdaInt = new System.Windows.Forms.Label();
			this.textBoxImportUdaInt = new TextBox();
			this.checkBoxImportContourPlates = new CheckBox();
			this.checkBoxImportPolyBeams = new CheckBox();
			this.checkBoxImportBeams = new CheckBox();
			this.buttonImport = new Button();
			this.tabPageDrawings = new TabPage();
			this.groupBoxDrawingFormats = new GroupBox();
			this.comboBoxPrinter = new ComboBox();
			this.checkBoxDwg = new CheckBox();
			this.checkBoxPdf = new CheckBox();
			this.checkBoxDxf = new CheckBox();
			this.labelPrinter = new System.Windows.Forms.Label();
			this.buttonBrowseCopyPath = new Button();
			this.textBoxCopyPath = new TextBox();
			this.textBoxDrawingDescription = new TextBox();
			this.textBoxDrawingName = new TextBox();
			this.labelKeepLocal = new System.Windows.Forms.Label();
			this.comboBoxKeepLocal = new ComboBox();
			this.groupBoxDrawingPackage = new GroupBox();
			this.labelDrawingPackageName = new System.Windows.Forms.Label();
			this.labelCreateDrawingPackage = new System.Windows.Forms.Label();
			this.comboBoxCreateDrawingPackage = new ComboBox();
			this.comboBoxDrawingPackageMethod = new ComboBox();
			this.textBoxDrawingPackageName = new TextBox();
			this.labelDrawingPackageMethod = new System.Windows.Forms.Label();
			this.labelDrawingExportAs = new System.Windows.Forms.Label();
			this.comboBoxDrawingExportAs = new ComboBox();
			this.labelDrawingDescription = new System.Windows.Forms.Label();
			this.labelDrawingName = new System.Windows.Forms.Label();
			this.comboBoxDrawingDescription = new ComboBox();
			this.comboBoxDrawingName = new ComboBox();
			this.buttonExportDrawings = new Button();
			this.tabPagePackages = new TabPage();
			this.gridPersons = new DataGridView();
			this.columnPersonSelected = new DataGridViewCheckBoxColumn();
			this.columnPersonName = new DataGridViewTextBoxColumn();
			this.comboBoxSendMethod = new ComboBox();
			this.labelSendMethod = new System.Windows.Forms.Label();
			this.buttonGetPackage = new Button();
			this.labelPackageName = new System.Windows.Forms.Label();
			this.textBoxPackageName = new TextBox();
			this.buttonCreatePackages = new Button();
			this.gridDrawings = new GroupDataGridView.GroupDataGridView();
			this.columnDrawingSort = new DataGridViewTextBoxColumn();
			this.columnDrawingMark = new DataGridViewTextBoxColumn();
			this.columnDrawingSelected = new DataGridViewCheckBoxColumn();
			this.columnDrawingName = new DataGridViewTextBoxColumn();
			this.columnDrawingType = new DataGridViewTextBoxColumn();
			this.columnDrawingTitle = new DataGridViewTextBoxColumn();
			this.tabPageModels = new TabPage();
			this.buttonAddCurrentModel = new Button();
			this.buttonAssignGuid = new Button();
			this.buttonRefreshModels = new Button();
			this.gridModels = new DataGridView();
			this.columnModelName = new DataGridViewTextBoxColumn();
			this.columnModelDescription = new DataGridViewTextBoxColumn();
			this.columnModelOwner = new DataGridViewTextBoxColumn();
			this.columnModelGuid = new DataGridViewTextBoxColumn();
			this.tabPageSettings = new TabPage();
			this.groupBoxConnection = new GroupBox();
			this.labelEmail = new System.Windows.Forms.Label();
			this.textBoxEmail = new TextBox();
			this.buttonCheckConnection = new Button();
			this.labelLogin = new System.Windows.Forms.Label();
			this.textBoxHost = new TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxServiceUrl = new TextBox();
			this.textBoxPassword = new TextBox();
			this.labelServiceUrl = new System.Windows.Forms.Label();
			this.textBoxLogin = new TextBox();
			this.labelHost = new System.Windows.Forms.Label();
			this.checkBoxSavePassword = new CheckBox();
			this.buttonBrowsePrintDriver = new Button();
			this.textBoxPrintDriver = new TextBox();
			this.labelPrintDriver = new System.Windows.Forms.Label();
			this.tabPageAbout = new TabPage();
			this.labelVersionValue = new System.Windows.Forms.Label();
			this.pictureBoxLogo = new PictureBox();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelProgram = new System.Windows.Forms.Label();
			this.progressBar = new ProgressBar();
			this.labelState = new System.Windows.Forms.Label();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.backgroundWorker = new BackgroundWorker();
			this.helpProvider = new HelpProvider();
			this.tabControl.SuspendLayout();
			this.tabPageExport.SuspendLayout();
			this.groupBoxExport.SuspendLayout();
			this.tabPageImport.SuspendLayout();
			this.groupBoxImport.SuspendLayout();
			this.tabPageDrawings.SuspendLayout();
			this.groupBoxDrawingFormats.SuspendLayout();
			this.groupBoxDrawingPackage.SuspendLayout();
			this.tabPagePackages.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) this.gridPersons ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) this.gridDrawings ).BeginInit();
			this.tabPageModels.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) this.gridModels ).BeginInit();
			this.tabPageSettings.SuspendLayout();
			this.groupBoxConnection.SuspendLayout();
			this.tabPageAbout.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) this.pictureBoxLogo ).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// saveLoad
			// 
			this.structuresExtender.SetAttributeName( this.saveLoad, null );
			this.structuresExtender.SetAttributeTypeName( this.saveLoad, null );
			this.saveLoad.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.structuresExtender.SetBindPropertyName( this.saveLoad, null );
			this.saveLoad.Dock = DockStyle.Top;
			this.saveLoad.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
			this.saveLoad.HelpKeyword = "";
			this.saveLoad.HelpUrl = "";
			this.saveLoad.Location = new Point( 0, 0 );
			this.saveLoad.Name = StringResources.LookupString( 62689 );
			this.saveLoad.SaveAsText = "";
			this.saveLoad.Size = new Size( 544, 43 );
			this.saveLoad.TabIndex = 1;
			this.saveLoad.UserDefinedHelpFilePath = null;
			// 
			// tabControl
			// 
			this.structuresExtender.SetAttributeName( this.tabControl, null );
			this.structuresExtender.SetAttributeTypeName( this.tabControl, null );
			this.structuresExtender.SetBindPropertyName( this.tabControl, null );
			this.tabControl.Controls.Add( this.tabPageExport );
			this.tabControl.Controls.Add( this.tabPageImport );
			this.tabControl.Controls.Add( this.tabPageDrawings );
			this.tabControl.Controls.Add( this.tabPagePackages );
			this.tabControl.Controls.Add( this.tabPageModels );
			this.tabControl.Controls.Add( this.tabPageSettings );
			this.tabControl.Controls.Add( this.tabPageAbout );
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Location = new Point( 3, 3 );
			this.tabControl.Name = StringResources.LookupString( 62703 );
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new Size( 538, 460 );
			this.tabControl.TabIndex = 2;
			// 
			// tabPageExport
			// 
			this.structuresExtender.SetAttributeName( this.tabPageExport, null );
			this.structuresExtender.SetAttributeTypeName( this.tabPageExport, null );
			this.structuresExtender.SetBindPropertyName( this.tabPageExport, null );
			this.tabPageExport.Controls.Add( this.groupBoxExport );
			this.tabPageExport.Controls.Add( this.buttonExport );
			this.tabPageExport.Location = new Point( 4, 22 );
			this.tabPageExport.Name = StringResources.LookupString( 62683 );
			this.tabPageExport.Padding = new Padding( 3 );
			this.tabPageExport.Size = new Size( 530, 434 );
			this.tabPageExport.TabIndex = 2;
			this.tabPageExport.Text = StringResources.LookupString( 62661 );
			this.tabPageExport.UseVisualStyleBackColor = true;
			// 
			// groupBoxExport
			// 
			this.structuresExtender.SetAttributeName( this.groupBoxExport, null );
			this.structuresExtender.SetAttributeTypeName( this.groupBoxExport, null );
			this.structuresExtender.SetBindPropertyName( this.groupBoxExport, null );
			this.groupBoxExport.Controls.Add( this.comboBoxExportObjects );
			this.groupBoxExport.Controls.Add( this.labelExportObjects );
			this.groupBoxExport.Controls.Add( this.checkBoxExportReferenceModels );
			this.groupBoxExport.Controls.Add( this.labelExportUdaString );
			this.groupBoxExport.Controls.Add( this.textBoxExportUdaString );
			this.groupBoxExport.Controls.Add( this.labelExportUdaDouble );
			this.groupBoxExport.Controls.Add( this.textBoxExportUdaDouble );
			this.groupBoxExport.Controls.Add( this.labelExportUdaInt );
			this.groupBoxExport.Controls.Add( this.textBoxExportUdaInt );
			this.groupBoxExport.Controls.Add( this.checkBoxExportContourPlates );
			this.groupBoxExport.Controls.Add( this.checkBoxExportPolyBeams );
			this.groupBoxExport.Controls.Add( this.checkBoxExportBeams );
			this.groupBoxExport.Location = new Point( 7, 7 );
			this.groupBoxExport.Name = StringResources.LookupString( 62772 );
			this.groupBoxExport.Size = new Size( 516, 394 );
			this.groupBoxExport.TabIndex = 1;
			this.groupBoxExport.TabStop = false;
			this.groupBoxExport.Text = StringResources.LookupString( 62754 );
			// 
			// comboBoxExportObjects
			// 
			this.structuresExtender.SetAttributeName( this.comboBoxExportObjects, StringResources.LookupString( 62747 ) );
			this.structuresExtender.SetAttributeTypeName( this.comboBoxExportObjects, StringResources.LookupString( 53011 ) );
			this.structuresExtender.SetBindPropertyName( this.comboBoxExportObjects, StringResources.LookupString( 62720 ) );
			this.comboBoxExportObjects.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExportObjects.FormattingEnabled = true;
			this.comboBoxExportObjects.Items.AddRange( new object[] {
			                                           	StringResources.LookupString( 62834 ),
			                                           	StringResources.LookupString( 62817 )
			                                           } );
			this.comboBoxExportObjects.Location = new Point( 140, 135 );
			this.comboBoxExportObjects.Name = StringResources.LookupString( 62811 );
			this.comboBoxExportObjects.Size = new Size( 322, 21 );
			this.comboBoxExportObjects.TabIndex = 5;
			// 
			// labelExportObjects
			// 
			this.structuresExtender.SetAttributeName( this.labelExportObjects, null );
			this.structuresExtender.SetAttributeTypeName( this.labelExportObjects, null );
			this.labelExportObjects.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelExportObjects, null );
			this.labelExportObjects.Location = new Point( 22, 138 );
			this.labelExportObjects.Name = StringResources.LookupString( 62792 );
			this.labelExportObjects.Size = new Size( 85, 13 );
			this.labelExportObjects.TabIndex = 12;
			this.labelExportObjects.Text = StringResources.LookupString( 62896 );
			// 
			// checkBoxExportReferenceModels
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxExportReferenceModels, StringResources.LookupString( 62887 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxExportReferenceModels, StringResources.LookupString( 62864 ) );
			this.checkBoxExportReferenceModels.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxExportReferenceModels, StringResources.LookupString( 62872 ) );
			this.checkBoxExportReferenceModels.Location = new Point( 7, 95 );
			this.checkBoxExportReferenceModels.Name = StringResources.LookupString( 62848 );
			this.checkBoxExportReferenceModels.Size = new Size( 172, 17 );
			this.checkBoxExportReferenceModels.TabIndex = 4;
			this.checkBoxExportReferenceModels.Text = StringResources.LookupString( 62946 );
			this.checkBoxExportReferenceModels.UseVisualStyleBackColor = true;
			// 
			// labelExportUdaString
			// 
			this.structuresExtender.SetAttributeName( this.labelExportUdaString, null );
			this.structuresExtender.SetAttributeTypeName( this.labelExportUdaString, null );
			this.labelExportUdaString.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelExportUdaString, null );
			this.labelExportUdaString.Location = new Point( 22, 248 );
			this.labelExportUdaString.Name = StringResources.LookupString( 62941 );
			this.labelExportUdaString.Size = new Size( 90, 13 );
			this.labelExportUdaString.TabIndex = 9;
			this.labelExportUdaString.Text = StringResources.LookupString( 62918 );
			// 
			// textBoxExportUdaString
			// 
			this.structuresExtender.SetAttributeName( this.textBoxExportUdaString, StringResources.LookupString( 63029 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxExportUdaString, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxExportUdaString, StringResources.LookupString( 37132 ) );
			this.textBoxExportUdaString.Location = new Point( 140, 245 );
			this.textBoxExportUdaString.Name = StringResources.LookupString( 63029 );
			this.textBoxExportUdaString.Size = new Size( 322, 20 );
			this.textBoxExportUdaString.TabIndex = 8;
			// 
			// labelExportUdaDouble
			// 
			this.structuresExtender.SetAttributeName( this.labelExportUdaDouble, null );
			this.structuresExtender.SetAttributeTypeName( this.labelExportUdaDouble, null );
			this.labelExportUdaDouble.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelExportUdaDouble, null );
			this.labelExportUdaDouble.Location = new Point( 22, 223 );
			this.labelExportUdaDouble.Name = StringResources.LookupString( 63012 );
			this.labelExportUdaDouble.Size = new Size( 97, 13 );
			this.labelExportUdaDouble.TabIndex = 7;
			this.labelExportUdaDouble.Text = StringResources.LookupString( 63021 );
			// 
			// textBoxExportUdaDouble
			// 
			this.structuresExtender.SetAttributeName( this.textBoxExportUdaDouble, StringResources.LookupString( 63004 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxExportUdaDouble, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxExportUdaDouble, StringResources.LookupString( 37132 ) );
			this.textBoxExportUdaDouble.Location = new Point( 140, 220 );
			this.textBoxExportUdaDouble.Name = StringResources.LookupString( 63004 );
			this.textBoxExportUdaDouble.Size = new Size( 322, 20 );
			this.textBoxExportUdaDouble.TabIndex = 7;
			// 
			// labelExportUdaInt
			// 
			this.structuresExtender.SetAttributeName( this.labelExportUdaInt, null );
			this.structuresExtender.SetAttributeTypeName( this.labelExportUdaInt, null );
			this.labelExportUdaInt.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelExportUdaInt, null );
			this.labelExportUdaInt.Location = new Point( 22, 198 );
			this.labelExportUdaInt.Name = StringResources.LookupString( 63091 );
			this.labelExportUdaInt.Size = new Size( 96, 13 );
			this.labelExportUdaInt.TabIndex = 5;
			this.labelExportUdaInt.Text = StringResources.LookupString( 63092 );
			// 
			// textBoxExportUdaInt
			// 
			this.structuresExtender.SetAttributeName( this.textBoxExportUdaInt, StringResources.LookupString( 63082 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxExportUdaInt, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxExportUdaInt, StringResources.LookupString( 37132 ) );
			this.textBoxExportUdaInt.Location = new Point( 140, 195 );
			this.textBoxExportUdaInt.Name = StringResources.LookupString( 63082 );
			this.textBoxExportUdaInt.Size = new Size( 322, 20 );
			this.textBoxExportUdaInt.TabIndex = 6;
			// 
			// checkBoxExportContourPlates
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxExportContourPlates, StringResources.LookupString( 63060 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxExportContourPlates, StringResources.LookupString( 62864 ) );
			this.checkBoxExportContourPlates.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxExportContourPlates, StringResources.LookupString( 62872 ) );
			this.checkBoxExportContourPlates.Location = new Point( 7, 70 );
			this.checkBoxExportContourPlates.Name = StringResources.LookupString( 63047 );
			this.checkBoxExportContourPlates.Size = new Size( 155, 17 );
			this.checkBoxExportContourPlates.TabIndex = 3;
			this.checkBoxExportContourPlates.Text = StringResources.LookupString( 63139 );
			this.checkBoxExportContourPlates.UseVisualStyleBackColor = true;
			// 
			// checkBoxExportPolyBeams
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxExportPolyBeams, StringResources.LookupString( 63128 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxExportPolyBeams, StringResources.LookupString( 62864 ) );
			this.checkBoxExportPolyBeams.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxExportPolyBeams, StringResources.LookupString( 62872 ) );
			this.checkBoxExportPolyBeams.Location = new Point( 7, 45 );
			this.checkBoxExportPolyBeams.Name = StringResources.LookupString( 63112 );
			this.checkBoxExportPolyBeams.Size = new Size( 134, 17 );
			this.checkBoxExportPolyBeams.TabIndex = 2;
			this.checkBoxExportPolyBeams.Text = StringResources.LookupString( 63200 );
			this.checkBoxExportPolyBeams.UseVisualStyleBackColor = true;
			// 
			// checkBoxExportBeams
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxExportBeams, StringResources.LookupString( 63194 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxExportBeams, StringResources.LookupString( 62864 ) );
			this.checkBoxExportBeams.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxExportBeams, StringResources.LookupString( 62872 ) );
			this.checkBoxExportBeams.Location = new Point( 6, 20 );
			this.checkBoxExportBeams.Name = StringResources.LookupString( 63174 );
			this.checkBoxExportBeams.Size = new Size( 115, 17 );
			this.checkBoxExportBeams.TabIndex = 1;
			this.checkBoxExportBeams.Text = StringResources.LookupString( 63290 );
			this.checkBoxExportBeams.UseVisualStyleBackColor = true;
			// 
			// buttonExport
			// 
			this.structuresExtender.SetAttributeName( this.buttonExport, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonExport, null );
			this.structuresExtender.SetBindPropertyName( this.buttonExport, null );
			this.buttonExport.Location = new Point( 3, 405 );
			this.buttonExport.Name = StringResources.LookupString( 63272 );
			this.buttonExport.Size = new Size( 152, 23 );
			this.buttonExport.TabIndex = 2;
			this.buttonExport.Text = StringResources.LookupString( 63235 );
			this.buttonExport.UseVisualStyleBackColor = true;
			this.buttonExport.Click += new EventHandler( this.buttonExport_Click );
			// 
			// tabPageImport
			// 
			this.structuresExtender.SetAttributeName( this.tabPageImport, null );
			this.structuresExtender.SetAttributeTypeName( this.tabPageImport, null );
			this.structuresExtender.SetBindPropertyName( this.tabPageImport, null );
			this.tabPageImport.Controls.Add( this.groupBoxImport );
			this.tabPageImport.Controls.Add( this.buttonImport );
			this.tabPageImport.Location = new Point( 4, 22 );
			this.tabPageImport.Name = StringResources.LookupString( 63358 );
			this.tabPageImport.Padding = new Padding( 3 );
			this.tabPageImport.Size = new Size( 530, 434 );
			this.tabPageImport.TabIndex = 4;
			this.tabPageImport.Text = StringResources.LookupString( 63336 );
			this.tabPageImport.UseVisualStyleBackColor = true;
			// 
			// groupBoxImport
			// 
			this.structuresExtender.SetAttributeName( this.groupBoxImport, null );
			this.structuresExtender.SetAttributeTypeName( this.groupBoxImport, null );
			this.structuresExtender.SetBindPropertyName( this.groupBoxImport, null );
			this.groupBoxImport.Controls.Add( this.comboBoxImportObjects );
			this.groupBoxImport.Controls.Add( this.labelImportObjects );
			this.groupBoxImport.Controls.Add( this.checkBoxImportReferenceModels );
			this.groupBoxImport.Controls.Add( this.labelImportUdaString );
			this.groupBoxImport.Controls.Add( this.textBoxImportUdaString );
			this.groupBoxImport.Controls.Add( this.labelImportUdaDouble );
			this.groupBoxImport.Controls.Add( this.textBoxImportUdaDouble );
			this.groupBoxImport.Controls.Add( this.labelImportUdaInt );
			this.groupBoxImport.Controls.Add( this.textBoxImportUdaInt );
			this.groupBoxImport.Controls.Add( this.checkBoxImportContourPlates );
			this.groupBoxImport.Controls.Add( this.checkBoxImportPolyBeams );
			this.groupBoxImport.Controls.Add( this.checkBoxImportBeams );
			this.groupBoxImport.Location = new Point( 7, 7 );
			this.groupBoxImport.Name = StringResources.LookupString( 63327 );
			this.groupBoxImport.Size = new Size( 516, 394 );
			this.groupBoxImport.TabIndex = 1;
			this.groupBoxImport.TabStop = false;
			this.groupBoxImport.Text = StringResources.LookupString( 63301 );
			// 
			// comboBoxImportObjects
			// 
			this.structuresExtender.SetAttributeName( this.comboBoxImportObjects, StringResources.LookupString( 63421 ) );
			this.structuresExtender.SetAttributeTypeName( this.comboBoxImportObjects, StringResources.LookupString( 53011 ) );
			this.structuresExtender.SetBindPropertyName( this.comboBoxImportObjects, StringResources.LookupString( 62720 ) );
			this.comboBoxImportObjects.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxImportObjects.FormattingEnabled = true;
			this.comboBoxImportObjects.Items.AddRange( new object[] {
			                                           	StringResources.LookupString( 62834 ),
			                                           	StringResources.LookupString( 62817 )
			                                           } );
			this.comboBoxImportObjects.Location = new Point( 140, 135 );
			this.comboBoxImportObjects.Name = StringResources.LookupString( 63396 );
			this.comboBoxImportObjects.Size = new Size( 322, 21 );
			this.comboBoxImportObjects.TabIndex = 5;
			// 
			// labelImportObjects
			// 
			this.structuresExtender.SetAttributeName( this.labelImportObjects, null );
			this.structuresExtender.SetAttributeTypeName( this.labelImportObjects, null );
			this.labelImportObjects.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelImportObjects, null );
			this.labelImportObjects.Location = new Point( 22, 138 );
			this.labelImportObjects.Name = StringResources.LookupString( 63387 );
			this.labelImportObjects.Size = new Size( 73, 13 );
			this.labelImportObjects.TabIndex = 17;
			this.labelImportObjects.Text = StringResources.LookupString( 63363 );
			// 
			// checkBoxImportReferenceModels
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxImportReferenceModels, StringResources.LookupString( 63372 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxImportReferenceModels, StringResources.LookupString( 62864 ) );
			this.checkBoxImportReferenceModels.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxImportReferenceModels, StringResources.LookupString( 62872 ) );
			this.checkBoxImportReferenceModels.Location = new Point( 7, 95 );
			this.checkBoxImportReferenceModels.Name = StringResources.LookupString( 63485 );
			this.checkBoxImportReferenceModels.Size = new Size( 171, 17 );
			this.checkBoxImportReferenceModels.TabIndex = 4;
			this.checkBoxImportReferenceModels.Text = StringResources.LookupString( 63455 );
			this.checkBoxImportReferenceModels.UseVisualStyleBackColor = true;
			// 
			// labelImportUdaString
			// 
			this.structuresExtender.SetAttributeName( this.labelImportUdaString, null );
			this.structuresExtender.SetAttributeTypeName( this.labelImportUdaString, null );
			this.labelImportUdaString.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelImportUdaString, null );
			this.labelImportUdaString.Location = new Point( 22, 248 );
			this.labelImportUdaString.Name = StringResources.LookupString( 63546 );
			this.labelImportUdaString.Size = new Size( 90, 13 );
			this.labelImportUdaString.TabIndex = 15;
			this.labelImportUdaString.Text = StringResources.LookupString( 62918 );
			// 
			// textBoxImportUdaString
			// 
			this.structuresExtender.SetAttributeName( this.textBoxImportUdaString, StringResources.LookupString( 63523 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxImportUdaString, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxImportUdaString, StringResources.LookupString( 37132 ) );
			this.textBoxImportUdaString.Location = new Point( 140, 245 );
			this.textBoxImportUdaString.Name = StringResources.LookupString( 63523 );
			this.textBoxImportUdaString.Size = new Size( 322, 20 );
			this.textBoxImportUdaString.TabIndex = 8;
			// 
			// labelImportUdaDouble
			// 
			this.structuresExtender.SetAttributeName( this.labelImportUdaDouble, null );
			this.structuresExtender.SetAttributeTypeName( this.labelImportUdaDouble, null );
			this.labelImportUdaDouble.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelImportUdaDouble, null );
			this.labelImportUdaDouble.Location = new Point( 22, 223 );
			this.labelImportUdaDouble.Name = StringResources.LookupString( 63506 );
			this.labelImportUdaDouble.Size = new Size( 97, 13 );
			this.labelImportUdaDouble.TabIndex = 13;
			this.labelImportUdaDouble.Text = StringResources.LookupString( 63021 );
			// 
			// textBoxImportUdaDouble
			// 
			this.structuresExtender.SetAttributeName( this.textBoxImportUdaDouble, StringResources.LookupString( 63515 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxImportUdaDouble, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxImportUdaDouble, StringResources.LookupString( 37132 ) );
			this.textBoxImportUdaDouble.Location = new Point( 140, 220 );
			this.textBoxImportUdaDouble.Name = StringResources.LookupString( 63515 );
			this.textBoxImportUdaDouble.Size = new Size( 322, 20 );
			this.textBoxImportUdaDouble.TabIndex = 7;
			// 
			// labelImportUdaInt
			// 
			this.structuresExtender.SetAttributeName( this.labelImportUdaInt, null );
			this.structuresExtender.SetAttributeTypeName( this.labelImportUdaInt, null );
			this.labelImportUdaInt.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelImportUdaInt, null );
			this.labelImportUdaInt.Location = new Point( 22, 198 );
			this.labelImportUdaInt.Name = StringResources.LookupString( 63498 );
			this.labelImportUdaInt.Size = new Size( 96, 13 );
			this.labelImportUdaInt.TabIndex = 11;
			this.labelImportUdaInt.Text = StringResources.LookupString( 63092 );
			// 
			// textBoxImportUdaInt
			// 
			this.structuresExtender.SetAttributeName( this.textBoxImportUdaInt, StringResources.LookupString( 63603 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxImportUdaInt, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxImportUdaInt, StringResources.LookupString( 37132 ) );
			this.textBoxImportUdaInt.Location = new Point( 140, 195 );
			this.textBoxImportUdaInt.Name = StringResources.LookupString( 63603 );
			this.textBoxImportUdaInt.Size = new Size( 322, 20 );
			this.textBoxImportUdaInt.TabIndex = 6;
			// 
			// checkBoxImportContourPlates
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxImportContourPlates, StringResources.LookupString( 63613 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxImportContourPlates, StringResources.LookupString( 62864 ) );
			this.checkBoxImportContourPlates.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxImportContourPlates, StringResources.LookupString( 62872 ) );
			this.checkBoxImportContourPlates.Location = new Point( 7, 70 );
			this.checkBoxImportContourPlates.Name = StringResources.LookupString( 63592 );
			this.checkBoxImportContourPlates.Size = new Size( 154, 17 );
			this.checkBoxImportContourPlates.TabIndex = 3;
			this.checkBoxImportContourPlates.Text = StringResources.LookupString( 63556 );
			this.checkBoxImportContourPlates.UseVisualStyleBackColor = true;
			// 
			// checkBoxImportPolyBeams
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxImportPolyBeams, StringResources.LookupString( 63649 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxImportPolyBeams, StringResources.LookupString( 62864 ) );
			this.checkBoxImportPolyBeams.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxImportPolyBeams, StringResources.LookupString( 62872 ) );
			this.checkBoxImportPolyBeams.Location = new Point( 7, 45 );
			this.checkBoxImportPolyBeams.Name = StringResources.LookupString( 63633 );
			this.checkBoxImportPolyBeams.Size = new Size( 133, 17 );
			this.checkBoxImportPolyBeams.TabIndex = 2;
			this.checkBoxImportPolyBeams.Text = StringResources.LookupString( 63625 );
			this.checkBoxImportPolyBeams.UseVisualStyleBackColor = true;
			// 
			// checkBoxImportBeams
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxImportBeams, StringResources.LookupString( 63715 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxImportBeams, StringResources.LookupString( 62864 ) );
			this.checkBoxImportBeams.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxImportBeams, StringResources.LookupString( 62872 ) );
			this.checkBoxImportBeams.Location = new Point( 6, 20 );
			this.checkBoxImportBeams.Name = StringResources.LookupString( 63727 );
			this.checkBoxImportBeams.Size = new Size( 114, 17 );
			this.checkBoxImportBeams.TabIndex = 1;
			this.checkBoxImportBeams.Text = StringResources.LookupString( 63683 );
			this.checkBoxImportBeams.UseVisualStyleBackColor = true;
			// 
			// buttonImport
			// 
			this.structuresExtender.SetAttributeName( this.buttonImport, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonImport, null );
			this.structuresExtender.SetBindPropertyName( this.buttonImport, null );
			this.buttonImport.Location = new Point( 3, 405 );
			this.buttonImport.Name = StringResources.LookupString( 63793 );
			this.buttonImport.Size = new Size( 152, 23 );
			this.buttonImport.TabIndex = 2;
			this.buttonImport.Text = StringResources.LookupString( 63780 );
			this.buttonImport.UseVisualStyleBackColor = true;
			this.buttonImport.Click += new EventHandler( this.buttonImport_Click );
			// 
			// tabPageDrawings
			// 
			this.structuresExtender.SetAttributeName( this.tabPageDrawings, null );
			this.structuresExtender.SetAttributeTypeName( this.tabPageDrawings, null );
			this.structuresExtender.SetBindPropertyName( this.tabPageDrawings, null );
			this.tabPageDrawings.Controls.Add( this.groupBoxDrawingFormats );
			this.tabPageDrawings.Controls.Add( this.buttonBrowseCopyPath );
			this.tabPageDrawings.Controls.Add( this.textBoxCopyPath );
			this.tabPageDrawings.Controls.Add( this.textBoxDrawingDescription );
			this.tabPageDrawings.Controls.Add( this.textBoxDrawingName );
			this.tabPageDrawings.Controls.Add( this.labelKeepLocal );
			this.tabPageDrawings.Controls.Add( this.comboBoxKeepLocal );
			this.tabPageDrawings.Controls.Add( this.groupBoxDrawingPackage );
			this.tabPageDrawings.Controls.Add( this.labelDrawingExportAs );
			this.tabPageDrawings.Controls.Add( this.comboBoxDrawingExportAs );
			this.tabPageDrawings.Controls.Add( this.labelDrawingDescription );
			this.tabPageDrawings.Controls.Add( this.labelDrawingName );
			this.tabPageDrawings.Controls.Add( this.comboBoxDrawingDescription );
			this.tabPageDrawings.Controls.Add( this.comboBoxDrawingName );
			this.tabPageDrawings.Controls.Add( this.buttonExportDrawings );
			this.tabPageDrawings.Location = new Point( 4, 22 );
			this.tabPageDrawings.Name = StringResources.LookupString( 63746 );
			this.tabPageDrawings.Padding = new Padding( 3 );
			this.tabPageDrawings.Size = new Size( 530, 434 );
			this.tabPageDrawings.TabIndex = 6;
			this.tabPageDrawings.Text = StringResources.LookupString( 63858 );
			this.tabPageDrawings.UseVisualStyleBackColor = true;
			// 
			// groupBoxDrawingFormats
			// 
			this.structuresExtender.SetAttributeName( this.groupBoxDrawingFormats, null );
			this.structuresExtender.SetAttributeTypeName( this.groupBoxDrawingFormats, null );
			this.structuresExtender.SetBindPropertyName( this.groupBoxDrawingFormats, null );
			this.groupBoxDrawingFormats.Controls.Add( this.comboBoxPrinter );
			this.groupBoxDrawingFormats.Controls.Add( this.checkBoxDwg );
			this.groupBoxDrawingFormats.Controls.Add( this.checkBoxPdf );
			this.groupBoxDrawingFormats.Controls.Add( this.checkBoxDxf );
			this.groupBoxDrawingFormats.Controls.Add( this.labelPrinter );
			this.groupBoxDrawingFormats.Location = new Point( 25, 188 );
			this.groupBoxDrawingFormats.Name = StringResources.LookupString( 63868 );
			this.groupBoxDrawingFormats.Size = new Size( 412, 97 );
			this.groupBoxDrawingFormats.TabIndex = 9;
			this.groupBoxDrawingFormats.TabStop = false;
			this.groupBoxDrawingFormats.Text = StringResources.LookupString( 63850 );
			// 
			// comboBoxPrinter
			// 
			this.structuresExtender.SetAttributeName( this.comboBoxPrinter, null );
			this.structuresExtender.SetAttributeTypeName( this.comboBoxPrinter, null );
			this.structuresExtender.SetBindPropertyName( this.comboBoxPrinter, null );
			this.comboBoxPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxPrinter.FormattingEnabled = true;
			this.comboBoxPrinter.Location = new Point( 192, 57 );
			this.comboBoxPrinter.Name = StringResources.LookupString( 63839 );
			this.comboBoxPrinter.Size = new Size( 205, 21 );
			this.comboBoxPrinter.TabIndex = 4;
			this.comboBoxPrinter.Click += new EventHandler( this.comboBoxPrinter_Click );
			// 
			// checkBoxDwg
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxDwg, StringResources.LookupString( 63823 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxDwg, StringResources.LookupString( 62864 ) );
			this.checkBoxDwg.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxDwg, StringResources.LookupString( 62872 ) );
			this.checkBoxDwg.Location = new Point( 118, 30 );
			this.checkBoxDwg.Name = StringResources.LookupString( 63823 );
			this.checkBoxDwg.Size = new Size( 53, 17 );
			this.checkBoxDwg.TabIndex = 2;
			this.checkBoxDwg.Text = StringResources.LookupString( 63925 );
			this.checkBoxDwg.UseVisualStyleBackColor = true;
			// 
			// checkBoxPdf
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxPdf, StringResources.LookupString( 63929 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxPdf, StringResources.LookupString( 62864 ) );
			this.checkBoxPdf.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxPdf, StringResources.LookupString( 62872 ) );
			this.checkBoxPdf.Location = new Point( 221, 30 );
			this.checkBoxPdf.Name = StringResources.LookupString( 63929 );
			this.checkBoxPdf.Size = new Size( 47, 17 );
			this.checkBoxPdf.TabIndex = 3;
			this.checkBoxPdf.Text = StringResources.LookupString( 63911 );
			this.checkBoxPdf.UseVisualStyleBackColor = true;
			// 
			// checkBoxDxf
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxDxf, StringResources.LookupString( 63915 ) );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxDxf, StringResources.LookupString( 62864 ) );
			this.checkBoxDxf.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxDxf, StringResources.LookupString( 62872 ) );
			this.checkBoxDxf.Location = new Point( 28, 30 );
			this.checkBoxDxf.Name = StringResources.LookupString( 63915 );
			this.checkBoxDxf.Size = new Size( 47, 17 );
			this.checkBoxDxf.TabIndex = 1;
			this.checkBoxDxf.Text = StringResources.LookupString( 63889 );
			this.checkBoxDxf.UseVisualStyleBackColor = true;
			// 
			// labelPrinter
			// 
			this.structuresExtender.SetAttributeName( this.labelPrinter, null );
			this.structuresExtender.SetAttributeTypeName( this.labelPrinter, null );
			this.labelPrinter.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelPrinter, null );
			this.labelPrinter.Location = new Point( 23, 60 );
			this.labelPrinter.Name = StringResources.LookupString( 63893 );
			this.labelPrinter.Size = new Size( 137, 13 );
			this.labelPrinter.TabIndex = 37;
			this.labelPrinter.Text = StringResources.LookupString( 63901 );
			// 
			// buttonBrowseCopyPath
			// 
			this.structuresExtender.SetAttributeName( this.buttonBrowseCopyPath, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonBrowseCopyPath, null );
			this.structuresExtender.SetBindPropertyName( this.buttonBrowseCopyPath, null );
			this.buttonBrowseCopyPath.Enabled = false;
			this.buttonBrowseCopyPath.Location = new Point( 461, 165 );
			this.buttonBrowseCopyPath.Name = StringResources.LookupString( 63993 );
			this.buttonBrowseCopyPath.Size = new Size( 28, 20 );
			this.buttonBrowseCopyPath.TabIndex = 8;
			this.buttonBrowseCopyPath.Text = StringResources.LookupString( 40607 );
			this.buttonBrowseCopyPath.UseVisualStyleBackColor = true;
			this.buttonBrowseCopyPath.Click += new EventHandler( this.buttonBrowseCopyPath_Click );
			// 
			// textBoxCopyPath
			// 
			this.structuresExtender.SetAttributeName( this.textBoxCopyPath, StringResources.LookupString( 63983 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxCopyPath, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxCopyPath, StringResources.LookupString( 37132 ) );
			this.textBoxCopyPath.Enabled = false;
			this.textBoxCopyPath.Location = new Point( 177, 165 );
			this.textBoxCopyPath.Name = StringResources.LookupString( 63983 );
			this.textBoxCopyPath.Size = new Size( 281, 20 );
			this.textBoxCopyPath.TabIndex = 7;
			// 
			// textBoxDrawingDescription
			// 
			this.structuresExtender.SetAttributeName( this.textBoxDrawingDescription, StringResources.LookupString( 63963 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxDrawingDescription, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxDrawingDescription, StringResources.LookupString( 37132 ) );
			this.textBoxDrawingDescription.Enabled = false;
			this.textBoxDrawingDescription.Location = new Point( 177, 90 );
			this.textBoxDrawingDescription.Name = StringResources.LookupString( 63963 );
			this.textBoxDrawingDescription.Size = new Size( 312, 20 );
			this.textBoxDrawingDescription.TabIndex = 4;
			// 
			// textBoxDrawingName
			// 
			this.structuresExtender.SetAttributeName( this.textBoxDrawingName, StringResources.LookupString( 63942 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxDrawingName, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxDrawingName, StringResources.LookupString( 37132 ) );
			this.textBoxDrawingName.Enabled = false;
			this.textBoxDrawingName.Location = new Point( 177, 40 );
			this.textBoxDrawingName.Name = StringResources.LookupString( 63942 );
			this.textBoxDrawingName.Size = new Size( 312, 20 );
			this.textBoxDrawingName.TabIndex = 2;
			// 
			// labelKeepLocal
			// 
			this.structuresExtender.SetAttributeName( this.labelKeepLocal, null );
			this.structuresExtender.SetAttributeTypeName( this.labelKeepLocal, null );
			this.labelKeepLocal.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelKeepLocal, null );
			this.labelKeepLocal.Location = new Point( 25, 143 );
			this.labelKeepLocal.Name = StringResources.LookupString( 64050 );
			this.labelKeepLocal.Size = new Size( 111, 13 );
			this.labelKeepLocal.TabIndex = 33;
			this.labelKeepLocal.Text = StringResources.LookupString( 64058 );
			// 
			// comboBoxKeepLocal
			// 
			this.structuresExtender.SetAttributeName( this.comboBoxKeepLocal, StringResources.LookupString( 64045 ) );
			this.structuresExtender.SetAttributeTypeName( this.comboBoxKeepLocal, StringResources.LookupString( 53011 ) );
			this.structuresExtender.SetBindPropertyName( this.comboBoxKeepLocal, StringResources.LookupString( 62720 ) );
			this.comboBoxKeepLocal.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxKeepLocal.FormattingEnabled = true;
			this.comboBoxKeepLocal.Items.AddRange( new object[] {
			                                       	StringResources.LookupString( 64031 ),
			                                       	StringResources.LookupString( 64122 ),
			                                       	StringResources.LookupString( 64094 )
			                                       } );
			this.comboBoxKeepLocal.Location = new Point( 177, 140 );
			this.comboBoxKeepLocal.Name = StringResources.LookupString( 64045 );
			this.comboBoxKeepLocal.Size = new Size( 312, 21 );
			this.comboBoxKeepLocal.TabIndex = 6;
			this.comboBoxKeepLocal.SelectedIndexChanged += new EventHandler( this.comboBoxKeepLocal_SelectedIndexChanged );
			// 
			// groupBoxDrawingPackage
			// 
			this.structuresExtender.SetAttributeName( this.groupBoxDrawingPackage, null );
			this.structuresExtender.SetAttributeTypeName( this.groupBoxDrawingPackage, null );
			this.structuresExtender.SetBindPropertyName( this.groupBoxDrawingPackage, null );
			this.groupBoxDrawingPackage.Controls.Add( this.labelDrawingPackageName );
			this.groupBoxDrawingPackage.Controls.Add( this.labelCreateDrawingPackage );
			this.groupBoxDrawingPackage.Controls.Add( this.comboBoxCreateDrawingPackage );
			this.groupBoxDrawingPackage.Controls.Add( this.comboBoxDrawingPackageMethod );
			this.groupBoxDrawingPackage.Controls.Add( this.textBoxDrawingPackageName );
			this.groupBoxDrawingPackage.Controls.Add( this.labelDrawingPackageMethod );
			this.groupBoxDrawingPackage.Location = new Point( 25, 290 );
			this.groupBoxDrawingPackage.Name = StringResources.LookupString( 64173 );
			this.groupBoxDrawingPackage.Size = new Size( 412, 98 );
			this.groupBoxDrawingPackage.TabIndex = 10;
			this.groupBoxDrawingPackage.TabStop = false;
			this.groupBoxDrawingPackage.Text = StringResources.LookupString( 64155 );
			// 
			// labelDrawingPackageName
			// 
			this.structuresExtender.SetAttributeName( this.labelDrawingPackageName, null );
			this.structuresExtender.SetAttributeTypeName( this.labelDrawingPackageName, null );
			this.labelDrawingPackageName.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelDrawingPackageName, null );
			this.labelDrawingPackageName.Location = new Point( 25, 48 );
			this.labelDrawingPackageName.Name = StringResources.LookupString( 64133 );
			this.labelDrawingPackageName.Size = new Size( 104, 13 );
			this.labelDrawingPackageName.TabIndex = 20;
			this.labelDrawingPackageName.Text = StringResources.LookupString( 64141 );
			// 
			// labelCreateDrawingPackage
			// 
			this.structuresExtender.SetAttributeName( this.labelCreateDrawingPackage, null );
			this.structuresExtender.SetAttributeTypeName( this.labelCreateDrawingPackage, null );
			this.labelCreateDrawingPackage.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelCreateDrawingPackage, null );
			this.labelCreateDrawingPackage.Location = new Point( 25, 23 );
			this.labelCreateDrawingPackage.Name = StringResources.LookupString( 64227 );
			this.labelCreateDrawingPackage.Size = new Size( 108, 13 );
			this.labelCreateDrawingPackage.TabIndex = 16;
			this.labelCreateDrawingPackage.Text = StringResources.LookupString( 64235 );
			// 
			// comboBoxCreateDrawingPackage
			// 
			this.structuresExtender.SetAttributeName( this.comboBoxCreateDrawingPackage, StringResources.LookupString( 64223 ) );
			this.structuresExtender.SetAttributeTypeName( this.comboBoxCreateDrawingPackage, StringResources.LookupString( 53011 ) );
			this.structuresExtender.SetBindPropertyName( this.comboBoxCreateDrawingPackage, StringResources.LookupString( 62720 ) );
			this.comboBoxCreateDrawingPackage.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxCreateDrawingPackage.FormattingEnabled = true;
			this.comboBoxCreateDrawingPackage.Items.AddRange( new object[] {
			                                                  	StringResources.LookupString( 64202 ),
			                                                  	StringResources.LookupString( 64306 )
			                                                  } );
			this.comboBoxCreateDrawingPackage.Location = new Point( 179, 20 );
			this.comboBoxCreateDrawingPackage.Name = StringResources.LookupString( 64223 );
			this.comboBoxCreateDrawingPackage.Size = new Size( 187, 21 );
			this.comboBoxCreateDrawingPackage.TabIndex = 1;
			this.comboBoxCreateDrawingPackage.SelectedIndexChanged += new EventHandler( this.comboBoxCreateDrawingPackage_SelectedIndexChanged );
			// 
			// comboBoxDrawingPackageMethod
			// 
			this.structuresExtender.SetAttributeName( this.comboBoxDrawingPackageMethod, StringResources.LookupString( 64313 ) );
			this.structuresExtender.SetAttributeTypeName( this.comboBoxDrawingPackageMethod, StringResources.LookupString( 53011 ) );
			this.structuresExtender.SetBindPropertyName( this.comboBoxDrawingPackageMethod, StringResources.LookupString( 62720 ) );
			this.comboBoxDrawingPackageMethod.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDrawingPackageMethod.Enabled = false;
			this.comboBoxDrawingPackageMethod.FormattingEnabled = true;
			this.comboBoxDrawingPackageMethod.Items.AddRange( new object[] {
			                                                  	StringResources.LookupString( 64298 ),
			                                                  	StringResources.LookupString( 64273 ),
			                                                  	StringResources.LookupString( 64287 )
			                                                  } );
			this.comboBoxDrawingPackageMethod.Location = new Point( 180, 70 );
			this.comboBoxDrawingPackageMethod.Name = StringResources.LookupString( 64313 );
			this.comboBoxDrawingPackageMethod.Size = new Size( 186, 21 );
			this.comboBoxDrawingPackageMethod.TabIndex = 3;
			// 
			// textBoxDrawingPackageName
			// 
			this.structuresExtender.SetAttributeName( this.textBoxDrawingPackageName, StringResources.LookupString( 64369 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxDrawingPackageName, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxDrawingPackageName, StringResources.LookupString( 37132 ) );
			this.textBoxDrawingPackageName.Enabled = false;
			this.textBoxDrawingPackageName.Location = new Point( 180, 45 );
			this.textBoxDrawingPackageName.Name = StringResources.LookupString( 64369 );
			this.textBoxDrawingPackageName.Size = new Size( 186, 20 );
			this.textBoxDrawingPackageName.TabIndex = 2;
			// 
			// labelDrawingPackageMethod
			// 
			this.structuresExtender.SetAttributeName( this.labelDrawingPackageMethod, null );
			this.structuresExtender.SetAttributeTypeName( this.labelDrawingPackageMethod, null );
			this.labelDrawingPackageMethod.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelDrawingPackageMethod, null );
			this.labelDrawingPackageMethod.Location = new Point( 25, 73 );
			this.labelDrawingPackageMethod.Name = StringResources.LookupString( 64380 );
			this.labelDrawingPackageMethod.Size = new Size( 65, 13 );
			this.labelDrawingPackageMethod.TabIndex = 21;
			this.labelDrawingPackageMethod.Text = StringResources.LookupString( 33520 );
			// 
			// labelDrawingExportAs
			// 
			this.structuresExtender.SetAttributeName( this.labelDrawingExportAs, null );
			this.structuresExtender.SetAttributeTypeName( this.labelDrawingExportAs, null );
			this.labelDrawingExportAs.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelDrawingExportAs, null );
			this.labelDrawingExportAs.Location = new Point( 25, 118 );
			this.labelDrawingExportAs.Name = StringResources.LookupString( 64356 );
			this.labelDrawingExportAs.Size = new Size( 76, 13 );
			this.labelDrawingExportAs.TabIndex = 30;
			this.labelDrawingExportAs.Text = StringResources.LookupString( 64364 );
			// 
			// comboBoxDrawingExportAs
			// 
			this.structuresExtender.SetAttributeName( this.comboBoxDrawingExportAs, StringResources.LookupString( 64349 ) );
			this.structuresExtender.SetAttributeTypeName( this.comboBoxDrawingExportAs, StringResources.LookupString( 53011 ) );
			this.structuresExtender.SetBindPropertyName( this.comboBoxDrawingExportAs, StringResources.LookupString( 62720 ) );
			this.comboBoxDrawingExportAs.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDrawingExportAs.FormattingEnabled = true;
			this.comboBoxDrawingExportAs.Items.AddRange( new object[] {
			                                             	StringResources.LookupString( 64328 ),
			                                             	StringResources.LookupString( 64443 )
			                                             } );
			this.comboBoxDrawingExportAs.Location = new Point( 177, 115 );
			this.comboBoxDrawingExportAs.Name = StringResources.LookupString( 64349 );
			this.comboBoxDrawingExportAs.Size = new Size( 312, 21 );
			this.comboBoxDrawingExportAs.TabIndex = 5;
			// 
			// labelDrawingDescription
			// 
			this.structuresExtender.SetAttributeName( this.labelDrawingDescription, null );
			this.structuresExtender.SetAttributeTypeName( this.labelDrawingDescription, null );
			this.labelDrawingDescription.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelDrawingDescription, null );
			this.labelDrawingDescription.Location = new Point( 25, 68 );
			this.labelDrawingDescription.Name = StringResources.LookupString( 64422 );
			this.labelDrawingDescription.Size = new Size( 82, 13 );
			this.labelDrawingDescription.TabIndex = 12;
			this.labelDrawingDescription.Text = StringResources.LookupString( 64430 );
			// 
			// labelDrawingName
			// 
			this.structuresExtender.SetAttributeName( this.labelDrawingName, null );
			this.structuresExtender.SetAttributeTypeName( this.labelDrawingName, null );
			this.labelDrawingName.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelDrawingName, null );
			this.labelDrawingName.Location = new Point( 25, 18 );
			this.labelDrawingName.Name = StringResources.LookupString( 64413 );
			this.labelDrawingName.Size = new Size( 57, 13 );
			this.labelDrawingName.TabIndex = 11;
			this.labelDrawingName.Text = StringResources.LookupString( 47582 );
			// 
			// comboBoxDrawingDescription
			// 
			this.structuresExtender.SetAttributeName( this.comboBoxDrawingDescription, StringResources.LookupString( 64389 ) );
			this.structuresExtender.SetAttributeTypeName( this.comboBoxDrawingDescription, StringResources.LookupString( 53011 ) );
			this.structuresExtender.SetBindPropertyName( this.comboBoxDrawingDescription, StringResources.LookupString( 62720 ) );
			this.comboBoxDrawingDescription.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDrawingDescription.FormattingEnabled = true;
			this.comboBoxDrawingDescription.Items.AddRange( new object[] {
			                                                	StringResources.LookupString( 47582 ),
			                                                	StringResources.LookupString( 64501 ),
			                                                	StringResources.LookupString( 47665 ),
			                                                	StringResources.LookupString( 64483 ),
			                                                	StringResources.LookupString( 64495 ),
			                                                	StringResources.LookupString( 64475 ),
			                                                	StringResources.LookupString( 64455 ),
			                                                	StringResources.LookupString( 64573 ),
			                                                	StringResources.LookupString( 64552 )
			                                                } );
			this.comboBoxDrawingDescription.Location = new Point( 177, 65 );
			this.comboBoxDrawingDescription.Name = StringResources.LookupString( 64389 );
			this.comboBoxDrawingDescription.Size = new Size( 312, 21 );
			this.comboBoxDrawingDescription.TabIndex = 3;
			this.comboBoxDrawingDescription.SelectedIndexChanged += new EventHandler( this.comboBoxDrawingDescription_SelectedIndexChanged );
			// 
			// comboBoxDrawingName
			// 
			this.structuresExtender.SetAttributeName( this.comboBoxDrawingName, StringResources.LookupString( 64532 ) );
			this.structuresExtender.SetAttributeTypeName( this.comboBoxDrawingName, StringResources.LookupString( 53011 ) );
			this.structuresExtender.SetBindPropertyName( this.comboBoxDrawingName, StringResources.LookupString( 62720 ) );
			this.comboBoxDrawingName.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDrawingName.FormattingEnabled = true;
			this.comboBoxDrawingName.Items.AddRange( new object[] {
			                                         	StringResources.LookupString( 47582 ),
			                                         	StringResources.LookupString( 64501 ),
			                                         	StringResources.LookupString( 47665 ),
			                                         	StringResources.LookupString( 64483 ),
			                                         	StringResources.LookupString( 64495 ),
			                                         	StringResources.LookupString( 64475 ),
			                                         	StringResources.LookupString( 64455 ),
			                                         	StringResources.LookupString( 64573 ),
			                                         	StringResources.LookupString( 64552 )
			                                         } );
			this.comboBoxDrawingName.Location = new Point( 177, 15 );
			this.comboBoxDrawingName.Name = StringResources.LookupString( 64532 );
			this.comboBoxDrawingName.Size = new Size( 312, 21 );
			this.comboBoxDrawingName.TabIndex = 1;
			this.comboBoxDrawingName.SelectedIndexChanged += new EventHandler( this.comboBoxDrawingName_SelectedIndexChanged );
			// 
			// buttonExportDrawings
			// 
			this.structuresExtender.SetAttributeName( this.buttonExportDrawings, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonExportDrawings, null );
			this.structuresExtender.SetBindPropertyName( this.buttonExportDrawings, null );
			this.buttonExportDrawings.Location = new Point( 3, 405 );
			this.buttonExportDrawings.Name = StringResources.LookupString( 64515 );
			this.buttonExportDrawings.Size = new Size( 152, 23 );
			this.buttonExportDrawings.TabIndex = 11;
			this.buttonExportDrawings.Text = StringResources.LookupString( 64630 );
			this.buttonExportDrawings.UseVisualStyleBackColor = true;
			this.buttonExportDrawings.Click += new EventHandler( this.buttonExportDrawings_Click );
			// 
			// tabPagePackages
			// 
			this.structuresExtender.SetAttributeName( this.tabPagePackages, null );
			this.structuresExtender.SetAttributeTypeName( this.tabPagePackages, null );
			this.structuresExtender.SetBindPropertyName( this.tabPagePackages, null );
			this.tabPagePackages.Controls.Add( this.gridPersons );
			this.tabPagePackages.Controls.Add( this.comboBoxSendMethod );
			this.tabPagePackages.Controls.Add( this.labelSendMethod );
			this.tabPagePackages.Controls.Add( this.buttonGetPackage );
			this.tabPagePackages.Controls.Add( this.labelPackageName );
			this.tabPagePackages.Controls.Add( this.textBoxPackageName );
			this.tabPagePackages.Controls.Add( this.buttonCreatePackages );
			this.tabPagePackages.Controls.Add( this.gridDrawings );
			this.tabPagePackages.Location = new Point( 4, 22 );
			this.tabPagePackages.Name = StringResources.LookupString( 64617 );
			this.tabPagePackages.Padding = new Padding( 3 );
			this.tabPagePackages.Size = new Size( 530, 434 );
			this.tabPagePackages.TabIndex = 5;
			this.tabPagePackages.Text = StringResources.LookupString( 64155 );
			this.tabPagePackages.UseVisualStyleBackColor = true;
			// 
			// gridPersons
			// 
			this.gridPersons.AllowUserToAddRows = false;
			this.gridPersons.AllowUserToDeleteRows = false;
			this.gridPersons.AllowUserToResizeRows = false;
			this.structuresExtender.SetAttributeName( this.gridPersons, null );
			this.structuresExtender.SetAttributeTypeName( this.gridPersons, null );
			this.gridPersons.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.structuresExtender.SetBindPropertyName( this.gridPersons, null );
			this.gridPersons.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridPersons.Columns.AddRange( new DataGridViewColumn[] {
			                                   	this.columnPersonSelected,
			                                   	this.columnPersonName
			                                   } );
			this.gridPersons.Location = new Point( 339, 11 );
			this.gridPersons.Name = StringResources.LookupString( 64601 );
			this.gridPersons.RowHeadersVisible = false;
			this.gridPersons.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridPersons.Size = new Size( 185, 127 );
			this.gridPersons.TabIndex = 3;
			// 
			// columnPersonSelected
			// 
			this.columnPersonSelected.FillWeight = 20F;
			this.columnPersonSelected.HeaderText = "";
			this.columnPersonSelected.Name = StringResources.LookupString( 64691 );
			// 
			// columnPersonName
			// 
			this.columnPersonName.FillWeight = 104.1624F;
			this.columnPersonName.HeaderText = StringResources.LookupString( 64674 );
			this.columnPersonName.Name = StringResources.LookupString( 64659 );
			this.columnPersonName.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// comboBoxSendMethod
			// 
			this.structuresExtender.SetAttributeName( this.comboBoxSendMethod, StringResources.LookupString( 64642 ) );
			this.structuresExtender.SetAttributeTypeName( this.comboBoxSendMethod, StringResources.LookupString( 53011 ) );
			this.structuresExtender.SetBindPropertyName( this.comboBoxSendMethod, StringResources.LookupString( 62720 ) );
			this.comboBoxSendMethod.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxSendMethod.FormattingEnabled = true;
			this.comboBoxSendMethod.Items.AddRange( new object[] {
			                                        	StringResources.LookupString( 64298 ),
			                                        	StringResources.LookupString( 64273 ),
			                                        	StringResources.LookupString( 64287 )
			                                        } );
			this.comboBoxSendMethod.Location = new Point( 155, 38 );
			this.comboBoxSendMethod.Name = StringResources.LookupString( 64642 );
			this.comboBoxSendMethod.Size = new Size( 160, 21 );
			this.comboBoxSendMethod.TabIndex = 2;
			// 
			// labelSendMethod
			// 
			this.structuresExtender.SetAttributeName( this.labelSendMethod, null );
			this.structuresExtender.SetAttributeTypeName( this.labelSendMethod, null );
			this.labelSendMethod.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelSendMethod, null );
			this.labelSendMethod.Location = new Point( 27, 40 );
			this.labelSendMethod.Name = StringResources.LookupString( 64652 );
			this.labelSendMethod.Size = new Size( 65, 13 );
			this.labelSendMethod.TabIndex = 16;
			this.labelSendMethod.Text = StringResources.LookupString( 33520 );
			// 
			// buttonGetPackage
			// 
			this.structuresExtender.SetAttributeName( this.buttonGetPackage, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonGetPackage, null );
			this.structuresExtender.SetBindPropertyName( this.buttonGetPackage, null );
			this.buttonGetPackage.Image = (Image) resources.GetObject( StringResources.LookupString( 64756 ) );
			this.buttonGetPackage.Location = new Point( 300, 104 );
			this.buttonGetPackage.Name = StringResources.LookupString( 64744 );
			this.buttonGetPackage.Size = new Size( 30, 30 );
			this.buttonGetPackage.TabIndex = 4;
			this.buttonGetPackage.UseVisualStyleBackColor = true;
			this.buttonGetPackage.Click += new EventHandler( this.buttonGetPackage_Click );
			// 
			// labelPackageName
			// 
			this.structuresExtender.SetAttributeName( this.labelPackageName, null );
			this.structuresExtender.SetAttributeTypeName( this.labelPackageName, null );
			this.labelPackageName.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelPackageName, null );
			this.labelPackageName.Location = new Point( 27, 14 );
			this.labelPackageName.Name = StringResources.LookupString( 64730 );
			this.labelPackageName.Size = new Size( 104, 13 );
			this.labelPackageName.TabIndex = 8;
			this.labelPackageName.Text = StringResources.LookupString( 64141 );
			// 
			// textBoxPackageName
			// 
			this.structuresExtender.SetAttributeName( this.textBoxPackageName, StringResources.LookupString( 64706 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxPackageName, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxPackageName, StringResources.LookupString( 37132 ) );
			this.textBoxPackageName.Location = new Point( 155, 11 );
			this.textBoxPackageName.Name = StringResources.LookupString( 64706 );
			this.textBoxPackageName.Size = new Size( 160, 20 );
			this.textBoxPackageName.TabIndex = 1;
			// 
			// buttonCreatePackages
			// 
			this.structuresExtender.SetAttributeName( this.buttonCreatePackages, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonCreatePackages, null );
			this.structuresExtender.SetBindPropertyName( this.buttonCreatePackages, null );
			this.buttonCreatePackages.Location = new Point( 3, 405 );
			this.buttonCreatePackages.Name = StringResources.LookupString( 64718 );
			this.buttonCreatePackages.Size = new Size( 152, 23 );
			this.buttonCreatePackages.TabIndex = 6;
			this.buttonCreatePackages.Text = StringResources.LookupString( 64235 );
			this.buttonCreatePackages.UseVisualStyleBackColor = true;
			this.buttonCreatePackages.Click += new EventHandler( this.buttonCreatePackages_Click );
			// 
			// gridDrawings
			// 
			this.gridDrawings.AllowUserToAddRows = false;
			this.gridDrawings.AllowUserToDeleteRows = false;
			this.gridDrawings.AllowUserToResizeRows = false;
			this.structuresExtender.SetAttributeName( this.gridDrawings, null );
			this.structuresExtender.SetAttributeTypeName( this.gridDrawings, null );
			this.gridDrawings.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.structuresExtender.SetBindPropertyName( this.gridDrawings, null );
			this.gridDrawings.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridDrawings.Columns.AddRange( new DataGridViewColumn[] {
			                                    	this.columnDrawingSort,
			                                    	this.columnDrawingMark,
			                                    	this.columnDrawingSelected,
			                                    	this.columnDrawingName,
			                                    	this.columnDrawingType,
			                                    	this.columnDrawingTitle
			                                    } );
			this.gridDrawings.Cursor = Cursors.Default;
			this.gridDrawings.Location = new Point( 8, 144 );
			this.gridDrawings.Name = StringResources.LookupString( 64802 );
			this.gridDrawings.RowHeadersVisible = false;
			this.gridDrawings.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridDrawings.Size = new Size( 516, 255 );
			this.gridDrawings.TabIndex = 5;
			// 
			// columnDrawingSort
			// 
			this.columnDrawingSort.HeaderText = "";
			this.columnDrawingSort.Name = StringResources.LookupString( 64793 );
			this.columnDrawingSort.ReadOnly = true;
			this.columnDrawingSort.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.columnDrawingSort.Visible = false;
			// 
			// columnDrawingMark
			// 
			this.columnDrawingMark.HeaderText = StringResources.LookupString( 64774 );
			this.columnDrawingMark.Name = StringResources.LookupString( 64881 );
			this.columnDrawingMark.ReadOnly = true;
			this.columnDrawingMark.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// columnDrawingSelected
			// 
			this.columnDrawingSelected.FillWeight = 20F;
			this.columnDrawingSelected.HeaderText = "";
			this.columnDrawingSelected.Name = StringResources.LookupString( 64867 );
			this.columnDrawingSelected.Resizable = DataGridViewTriState.False;
			// 
			// columnDrawingName
			// 
			this.columnDrawingName.HeaderText = StringResources.LookupString( 64879 );
			this.columnDrawingName.Name = StringResources.LookupString( 64853 );
			this.columnDrawingName.ReadOnly = true;
			this.columnDrawingName.Resizable = DataGridViewTriState.True;
			this.columnDrawingName.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// columnDrawingType
			// 
			this.columnDrawingType.HeaderText = StringResources.LookupString( 64834 );
			this.columnDrawingType.Name = StringResources.LookupString( 64844 );
			this.columnDrawingType.ReadOnly = true;
			this.columnDrawingType.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// columnDrawingTitle
			// 
			this.columnDrawingTitle.HeaderText = StringResources.LookupString( 64957 );
			this.columnDrawingTitle.Name = StringResources.LookupString( 64939 );
			this.columnDrawingTitle.ReadOnly = true;
			this.columnDrawingTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// tabPageModels
			// 
			this.structuresExtender.SetAttributeName( this.tabPageModels, null );
			this.structuresExtender.SetAttributeTypeName( this.tabPageModels, null );
			this.structuresExtender.SetBindPropertyName( this.tabPageModels, null );
			this.tabPageModels.Controls.Add( this.buttonAddCurrentModel );
			this.tabPageModels.Controls.Add( this.buttonAssignGuid );
			this.tabPageModels.Controls.Add( this.buttonRefreshModels );
			this.tabPageModels.Controls.Add( this.gridModels );
			this.tabPageModels.Location = new Point( 4, 22 );
			this.tabPageModels.Name = StringResources.LookupString( 64912 );
			this.tabPageModels.Padding = new Padding( 3 );
			this.tabPageModels.Size = new Size( 530, 434 );
			this.tabPageModels.TabIndex = 7;
			this.tabPageModels.Text = StringResources.LookupString( 64907 );
			this.tabPageModels.UseVisualStyleBackColor = true;
			// 
			// buttonAddCurrentModel
			// 
			this.structuresExtender.SetAttributeName( this.buttonAddCurrentModel, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonAddCurrentModel, null );
			this.structuresExtender.SetBindPropertyName( this.buttonAddCurrentModel, null );
			this.buttonAddCurrentModel.Location = new Point( 240, 405 );
			this.buttonAddCurrentModel.Name = StringResources.LookupString( 65013 );
			this.buttonAddCurrentModel.Size = new Size( 167, 23 );
			this.buttonAddCurrentModel.TabIndex = 3;
			this.buttonAddCurrentModel.Text = StringResources.LookupString( 65000 );
			this.buttonAddCurrentModel.UseVisualStyleBackColor = true;
			this.buttonAddCurrentModel.Click += new EventHandler( this.buttonAddCurrentModel_Click );
			// 
			// buttonAssignGuid
			// 
			this.structuresExtender.SetAttributeName( this.buttonAssignGuid, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonAssignGuid, null );
			this.structuresExtender.SetBindPropertyName( this.buttonAssignGuid, null );
			this.buttonAssignGuid.Location = new Point( 19, 405 );
			this.buttonAssignGuid.Name = StringResources.LookupString( 64962 );
			this.buttonAssignGuid.Size = new Size( 175, 23 );
			this.buttonAssignGuid.TabIndex = 2;
			this.buttonAssignGuid.Text = StringResources.LookupString( 65077 );
			this.buttonAssignGuid.UseVisualStyleBackColor = true;
			this.buttonAssignGuid.Click += new EventHandler( this.buttonAssignGuid_Click );
			// 
			// buttonRefreshModels
			// 
			this.structuresExtender.SetAttributeName( this.buttonRefreshModels, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonRefreshModels, null );
			this.structuresExtender.SetBindPropertyName( this.buttonRefreshModels, null );
			this.buttonRefreshModels.Image = (Image) resources.GetObject( StringResources.LookupString( 65041 ) );
			this.buttonRefreshModels.Location = new Point( 485, 396 );
			this.buttonRefreshModels.Name = StringResources.LookupString( 65037 );
			this.buttonRefreshModels.Size = new Size( 30, 30 );
			this.buttonRefreshModels.TabIndex = 4;
			this.buttonRefreshModels.UseVisualStyleBackColor = true;
			this.buttonRefreshModels.Click += new EventHandler( this.buttonRefreshModels_Click );
			// 
			// gridModels
			// 
			this.gridModels.AllowUserToAddRows = false;
			this.gridModels.AllowUserToDeleteRows = false;
			this.gridModels.AllowUserToResizeRows = false;
			this.structuresExtender.SetAttributeName( this.gridModels, null );
			this.structuresExtender.SetAttributeTypeName( this.gridModels, null );
			this.gridModels.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.structuresExtender.SetBindPropertyName( this.gridModels, null );
			this.gridModels.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridModels.Columns.AddRange( new DataGridViewColumn[] {
			                                  	this.columnModelName,
			                                  	this.columnModelDescription,
			                                  	this.columnModelOwner,
			                                  	this.columnModelGuid
			                                  } );
			this.gridModels.Location = new Point( 19, 17 );
			this.gridModels.MultiSelect = false;
			this.gridModels.Name = StringResources.LookupString( 65127 );
			this.gridModels.ReadOnly = true;
			this.gridModels.RowHeadersVisible = false;
			this.gridModels.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridModels.Size = new Size( 501, 373 );
			this.gridModels.TabIndex = 1;
			// 
			// columnModelName
			// 
			this.columnModelName.HeaderText = StringResources.LookupString( 65108 );
			this.columnModelName.Name = StringResources.LookupString( 65089 );
			this.columnModelName.ReadOnly = true;
			// 
			// columnModelDescription
			// 
			this.columnModelDescription.HeaderText = StringResources.LookupString( 64430 );
			this.columnModelDescription.Name = StringResources.LookupString( 65101 );
			this.columnModelDescription.ReadOnly = true;
			// 
			// columnModelOwner
			// 
			this.columnModelOwner.HeaderText = StringResources.LookupString( 65187 );
			this.columnModelOwner.Name = StringResources.LookupString( 65199 );
			this.columnModelOwner.ReadOnly = true;
			// 
			// columnModelGuid
			// 
			this.columnModelGuid.HeaderText = StringResources.LookupString( 65178 );
			this.columnModelGuid.Name = StringResources.LookupString( 65152 );
			this.columnModelGuid.ReadOnly = true;
			// 
			// tabPageSettings
			// 
			this.structuresExtender.SetAttributeName( this.tabPageSettings, null );
			this.structuresExtender.SetAttributeTypeName( this.tabPageSettings, null );
			this.structuresExtender.SetBindPropertyName( this.tabPageSettings, null );
			this.tabPageSettings.Controls.Add( this.groupBoxConnection );
			this.tabPageSettings.Controls.Add( this.buttonBrowsePrintDriver );
			this.tabPageSettings.Controls.Add( this.textBoxPrintDriver );
			this.tabPageSettings.Controls.Add( this.labelPrintDriver );
			this.tabPageSettings.Location = new Point( 4, 22 );
			this.tabPageSettings.Name = StringResources.LookupString( 65165 );
			this.tabPageSettings.Padding = new Padding( 3 );
			this.tabPageSettings.Size = new Size( 530, 434 );
			this.tabPageSettings.TabIndex = 0;
			this.tabPageSettings.Text = StringResources.LookupString( 65272 );
			this.tabPageSettings.UseVisualStyleBackColor = true;
			// 
			// groupBoxConnection
			// 
			this.structuresExtender.SetAttributeName( this.groupBoxConnection, null );
			this.structuresExtender.SetAttributeTypeName( this.groupBoxConnection, null );
			this.structuresExtender.SetBindPropertyName( this.groupBoxConnection, null );
			this.groupBoxConnection.Controls.Add( this.labelEmail );
			this.groupBoxConnection.Controls.Add( this.textBoxEmail );
			this.groupBoxConnection.Controls.Add( this.buttonCheckConnection );
			this.groupBoxConnection.Controls.Add( this.labelLogin );
			this.groupBoxConnection.Controls.Add( this.textBoxHost );
			this.groupBoxConnection.Controls.Add( this.labelPassword );
			this.groupBoxConnection.Controls.Add( this.textBoxServiceUrl );
			this.groupBoxConnection.Controls.Add( this.textBoxPassword );
			this.groupBoxConnection.Controls.Add( this.labelServiceUrl );
			this.groupBoxConnection.Controls.Add( this.textBoxLogin );
			this.groupBoxConnection.Controls.Add( this.labelHost );
			this.groupBoxConnection.Controls.Add( this.checkBoxSavePassword );
			this.groupBoxConnection.Location = new Point( 14, 23 );
			this.groupBoxConnection.Name = StringResources.LookupString( 65259 );
			this.groupBoxConnection.Size = new Size( 510, 220 );
			this.groupBoxConnection.TabIndex = 1;
			this.groupBoxConnection.TabStop = false;
			this.groupBoxConnection.Text = StringResources.LookupString( 65233 );
			// 
			// labelEmail
			// 
			this.structuresExtender.SetAttributeName( this.labelEmail, null );
			this.structuresExtender.SetAttributeTypeName( this.labelEmail, null );
			this.labelEmail.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelEmail, null );
			this.labelEmail.Location = new Point( 21, 35 );
			this.labelEmail.Name = StringResources.LookupString( 40285 );
			this.labelEmail.Size = new Size( 67, 13 );
			this.labelEmail.TabIndex = 4;
			this.labelEmail.Text = StringResources.LookupString( 65246 );
			// 
			// textBoxEmail
			// 
			this.structuresExtender.SetAttributeName( this.textBoxEmail, null );
			this.structuresExtender.SetAttributeTypeName( this.textBoxEmail, null );
			this.structuresExtender.SetBindPropertyName( this.textBoxEmail, null );
			this.textBoxEmail.Location = new Point( 163, 32 );
			this.textBoxEmail.Name = StringResources.LookupString( 65225 );
			this.textBoxEmail.Size = new Size( 340, 20 );
			this.textBoxEmail.TabIndex = 1;
			// 
			// buttonCheckConnection
			// 
			this.structuresExtender.SetAttributeName( this.buttonCheckConnection, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonCheckConnection, null );
			this.structuresExtender.SetBindPropertyName( this.buttonCheckConnection, null );
			this.buttonCheckConnection.Location = new Point( 161, 180 );
			this.buttonCheckConnection.Name = StringResources.LookupString( 65339 );
			this.buttonCheckConnection.Size = new Size( 166, 23 );
			this.buttonCheckConnection.TabIndex = 6;
			this.buttonCheckConnection.Text = StringResources.LookupString( 65317 );
			this.buttonCheckConnection.UseVisualStyleBackColor = true;
			this.buttonCheckConnection.Click += new EventHandler( this.buttonCheckConnection_Click );
			// 
			// labelLogin
			// 
			this.structuresExtender.SetAttributeName( this.labelLogin, null );
			this.structuresExtender.SetAttributeTypeName( this.labelLogin, null );
			this.labelLogin.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelLogin, null );
			this.labelLogin.Location = new Point( 21, 60 );
			this.labelLogin.Name = StringResources.LookupString( 40262 );
			this.labelLogin.Size = new Size( 55, 13 );
			this.labelLogin.TabIndex = 5;
			this.labelLogin.Text = StringResources.LookupString( 65233 );
			// 
			// textBoxHost
			// 
			this.structuresExtender.SetAttributeName( this.textBoxHost, null );
			this.structuresExtender.SetAttributeTypeName( this.textBoxHost, null );
			this.structuresExtender.SetBindPropertyName( this.textBoxHost, null );
			this.textBoxHost.Location = new Point( 163, 107 );
			this.textBoxHost.Name = StringResources.LookupString( 65300 );
			this.textBoxHost.Size = new Size( 340, 20 );
			this.textBoxHost.TabIndex = 4;
			// 
			// labelPassword
			// 
			this.structuresExtender.SetAttributeName( this.labelPassword, null );
			this.structuresExtender.SetAttributeTypeName( this.labelPassword, null );
			this.labelPassword.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelPassword, null );
			this.labelPassword.Location = new Point( 21, 85 );
			this.labelPassword.Name = StringResources.LookupString( 40271 );
			this.labelPassword.Size = new Size( 75, 13 );
			this.labelPassword.TabIndex = 6;
			this.labelPassword.Text = StringResources.LookupString( 65289 );
			// 
			// textBoxServiceUrl
			// 
			this.structuresExtender.SetAttributeName( this.textBoxServiceUrl, null );
			this.structuresExtender.SetAttributeTypeName( this.textBoxServiceUrl, null );
			this.structuresExtender.SetBindPropertyName( this.textBoxServiceUrl, null );
			this.textBoxServiceUrl.Location = new Point( 163, 132 );
			this.textBoxServiceUrl.Name = StringResources.LookupString( 65403 );
			this.textBoxServiceUrl.Size = new Size( 340, 20 );
			this.textBoxServiceUrl.TabIndex = 5;
			// 
			// textBoxPassword
			// 
			this.structuresExtender.SetAttributeName( this.textBoxPassword, null );
			this.structuresExtender.SetAttributeTypeName( this.textBoxPassword, null );
			this.structuresExtender.SetBindPropertyName( this.textBoxPassword, null );
			this.textBoxPassword.Location = new Point( 163, 82 );
			this.textBoxPassword.Name = StringResources.LookupString( 65386 );
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new Size( 340, 20 );
			this.textBoxPassword.TabIndex = 3;
			// 
			// labelServiceUrl
			// 
			this.structuresExtender.SetAttributeName( this.labelServiceUrl, null );
			this.structuresExtender.SetAttributeTypeName( this.labelServiceUrl, null );
			this.labelServiceUrl.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelServiceUrl, null );
			this.labelServiceUrl.Location = new Point( 21, 135 );
			this.labelServiceUrl.Name = StringResources.LookupString( 65370 );
			this.labelServiceUrl.Size = new Size( 125, 13 );
			this.labelServiceUrl.TabIndex = 10;
			this.labelServiceUrl.Text = StringResources.LookupString( 65346 );
			// 
			// textBoxLogin
			// 
			this.structuresExtender.SetAttributeName( this.textBoxLogin, null );
			this.structuresExtender.SetAttributeTypeName( this.textBoxLogin, null );
			this.structuresExtender.SetBindPropertyName( this.textBoxLogin, null );
			this.textBoxLogin.Location = new Point( 163, 57 );
			this.textBoxLogin.Name = StringResources.LookupString( 65466 );
			this.textBoxLogin.Size = new Size( 340, 20 );
			this.textBoxLogin.TabIndex = 2;
			// 
			// labelHost
			// 
			this.structuresExtender.SetAttributeName( this.labelHost, null );
			this.structuresExtender.SetAttributeTypeName( this.labelHost, null );
			this.labelHost.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelHost, null );
			this.labelHost.Location = new Point( 21, 110 );
			this.labelHost.Name = StringResources.LookupString( 65446 );
			this.labelHost.Size = new Size( 131, 13 );
			this.labelHost.TabIndex = 9;
			this.labelHost.Text = StringResources.LookupString( 65454 );
			// 
			// checkBoxSavePassword
			// 
			this.structuresExtender.SetAttributeName( this.checkBoxSavePassword, null );
			this.structuresExtender.SetAttributeTypeName( this.checkBoxSavePassword, null );
			this.checkBoxSavePassword.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.checkBoxSavePassword, null );
			this.checkBoxSavePassword.Checked = true;
			this.checkBoxSavePassword.CheckState = CheckState.Checked;
			this.checkBoxSavePassword.Location = new Point( 363, 183 );
			this.checkBoxSavePassword.Name = StringResources.LookupString( 65412 );
			this.checkBoxSavePassword.Size = new Size( 124, 17 );
			this.checkBoxSavePassword.TabIndex = 7;
			this.checkBoxSavePassword.Text = StringResources.LookupString( 65530 );
			this.checkBoxSavePassword.UseVisualStyleBackColor = true;
			// 
			// buttonBrowsePrintDriver
			// 
			this.structuresExtender.SetAttributeName( this.buttonBrowsePrintDriver, null );
			this.structuresExtender.SetAttributeTypeName( this.buttonBrowsePrintDriver, null );
			this.structuresExtender.SetBindPropertyName( this.buttonBrowsePrintDriver, null );
			this.buttonBrowsePrintDriver.Location = new Point( 473, 282 );
			this.buttonBrowsePrintDriver.Name = StringResources.LookupString( 65519 );
			this.buttonBrowsePrintDriver.Size = new Size( 28, 20 );
			this.buttonBrowsePrintDriver.TabIndex = 3;
			this.buttonBrowsePrintDriver.Text = StringResources.LookupString( 40607 );
			this.buttonBrowsePrintDriver.UseVisualStyleBackColor = true;
			this.buttonBrowsePrintDriver.Click += new EventHandler( this.buttonBrowsePrintDriver_Click );
			// 
			// textBoxPrintDriver
			// 
			this.structuresExtender.SetAttributeName( this.textBoxPrintDriver, StringResources.LookupString( 65474 ) );
			this.structuresExtender.SetAttributeTypeName( this.textBoxPrintDriver, StringResources.LookupString( 53020 ) );
			this.structuresExtender.SetBindPropertyName( this.textBoxPrintDriver, StringResources.LookupString( 37132 ) );
			this.textBoxPrintDriver.Location = new Point( 160, 282 );
			this.textBoxPrintDriver.Name = StringResources.LookupString( 65486 );
			this.textBoxPrintDriver.ReadOnly = true;
			this.textBoxPrintDriver.Size = new Size( 307, 20 );
			this.textBoxPrintDriver.TabIndex = 2;
			// 
			// labelPrintDriver
			// 
			this.structuresExtender.SetAttributeName( this.labelPrintDriver, null );
			this.structuresExtender.SetAttributeTypeName( this.labelPrintDriver, null );
			this.labelPrintDriver.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelPrintDriver, null );
			this.labelPrintDriver.Location = new Point( 13, 285 );
			this.labelPrintDriver.Name = StringResources.LookupString( 57406 );
			this.labelPrintDriver.Size = new Size( 109, 13 );
			this.labelPrintDriver.TabIndex = 38;
			this.labelPrintDriver.Text = StringResources.LookupString( 57382 );
			// 
			// tabPageAbout
			// 
			this.structuresExtender.SetAttributeName( this.tabPageAbout, null );
			this.structuresExtender.SetAttributeTypeName( this.tabPageAbout, null );
			this.structuresExtender.SetBindPropertyName( this.tabPageAbout, null );
			this.tabPageAbout.Controls.Add( this.labelVersionValue );
			this.tabPageAbout.Controls.Add( this.pictureBoxLogo );
			this.tabPageAbout.Controls.Add( this.labelVersion );
			this.tabPageAbout.Controls.Add( this.labelProgram );
			this.tabPageAbout.Location = new Point( 4, 22 );
			this.tabPageAbout.Name = StringResources.LookupString( 57368 );
			this.tabPageAbout.Padding = new Padding( 3 );
			this.tabPageAbout.Size = new Size( 530, 434 );
			this.tabPageAbout.TabIndex = 1;
			this.tabPageAbout.Text = StringResources.LookupString( 57355 );
			this.tabPageAbout.UseVisualStyleBackColor = true;
			// 
			// labelVersionValue
			// 
			this.structuresExtender.SetAttributeName( this.labelVersionValue, null );
			this.structuresExtender.SetAttributeTypeName( this.labelVersionValue, null );
			this.labelVersionValue.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelVersionValue, null );
			this.labelVersionValue.Location = new Point( 187, 14 );
			this.labelVersionValue.Name = StringResources.LookupString( 57456 );
			this.labelVersionValue.Size = new Size( 16, 13 );
			this.labelVersionValue.TabIndex = 11;
			this.labelVersionValue.Text = StringResources.LookupString( 40607 );
			// 
			// pictureBoxLogo
			// 
			this.structuresExtender.SetAttributeName( this.pictureBoxLogo, null );
			this.structuresExtender.SetAttributeTypeName( this.pictureBoxLogo, null );
			this.structuresExtender.SetBindPropertyName( this.pictureBoxLogo, null );
			this.pictureBoxLogo.Image = (Image) resources.GetObject( StringResources.LookupString( 57441 ) );
			this.pictureBoxLogo.Location = new Point( 15, 30 );
			this.pictureBoxLogo.Name = StringResources.LookupString( 57431 );
			this.pictureBoxLogo.Size = new Size( 155, 155 );
			this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBoxLogo.TabIndex = 10;
			this.pictureBoxLogo.TabStop = false;
			// 
			// labelVersion
			// 
			this.structuresExtender.SetAttributeName( this.labelVersion, null );
			this.structuresExtender.SetAttributeTypeName( this.labelVersion, null );
			this.labelVersion.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelVersion, null );
			this.labelVersion.Location = new Point( 93, 14 );
			this.labelVersion.Name = StringResources.LookupString( 57411 );
			this.labelVersion.Size = new Size( 61, 13 );
			this.labelVersion.TabIndex = 7;
			this.labelVersion.Text = StringResources.LookupString( 57413 );
			// 
			// labelProgram
			// 
			this.structuresExtender.SetAttributeName( this.labelProgram, null );
			this.structuresExtender.SetAttributeTypeName( this.labelProgram, null );
			this.labelProgram.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelProgram, null );
			this.labelProgram.Location = new Point( 35, 14 );
			this.labelProgram.Name = StringResources.LookupString( 57522 );
			this.labelProgram.Size = new Size( 52, 13 );
			this.labelProgram.TabIndex = 6;
			this.labelProgram.Text = StringResources.LookupString( 64957 );
			// 
			// progressBar
			// 
			this.structuresExtender.SetAttributeName( this.progressBar, null );
			this.structuresExtender.SetAttributeTypeName( this.progressBar, null );
			this.structuresExtender.SetBindPropertyName( this.progressBar, null );
			this.progressBar.Dock = DockStyle.Fill;
			this.progressBar.Location = new Point( 3, 489 );
			this.progressBar.Name = StringResources.LookupString( 57535 );
			this.progressBar.Size = new Size( 538, 24 );
			this.progressBar.TabIndex = 12;
			// 
			// labelState
			// 
			this.structuresExtender.SetAttributeName( this.labelState, null );
			this.structuresExtender.SetAttributeTypeName( this.labelState, null );
			this.labelState.AutoSize = true;
			this.structuresExtender.SetBindPropertyName( this.labelState, null );
			this.labelState.Location = new Point( 3, 466 );
			this.labelState.Name = StringResources.LookupString( 57515 );
			this.labelState.Size = new Size( 0, 13 );
			this.labelState.TabIndex = 7;
			// 
			// tableLayoutPanel
			// 
			this.structuresExtender.SetAttributeName( this.tableLayoutPanel, null );
			this.structuresExtender.SetAttributeTypeName( this.tableLayoutPanel, null );
			this.structuresExtender.SetBindPropertyName( this.tableLayoutPanel, null );
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
			this.tableLayoutPanel.Controls.Add( this.tabControl, 0, 0 );
			this.tableLayoutPanel.Controls.Add( this.labelState, 0, 1 );
			this.tableLayoutPanel.Controls.Add( this.progressBar, 0, 2 );
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Location = new Point( 0, 43 );
			this.tableLayoutPanel.Name = StringResources.LookupString( 40327 );
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle( SizeType.Absolute, 20F ) );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle( SizeType.Absolute, 30F ) );
			this.tableLayoutPanel.Size = new Size( 544, 516 );
			this.tableLayoutPanel.TabIndex = 12;
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.DoWork += new DoWorkEventHandler( this.backgroundWorker_DoWork );
			this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler( this.backgroundWorker_ProgressChanged );
			this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( this.backgroundWorker_RunWorkerCompleted );
			// 
			// CyraRelExportImportML045Form
			// 
			this.structuresExtender.SetAttributeName( this, null );
			this.structuresExtender.SetAttributeTypeName( this, null );
			this.AutoScaleMode = AutoScaleMode.None;
			this.structuresExtender.SetBindPropertyName( this, null );
			this.ClientSize = new Size( 544, 559 );
			this.Controls.Add( this.tableLayoutPanel );
			this.Controls.Add( this.saveLoad );
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon) resources.GetObject( StringResources.LookupString( 40511 ) );
			this.MaximizeBox = false;
			this.Name = StringResources.LookupString( 57495 );
			this.ShowInTaskbar = true;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.Text = StringResources.LookupString( 47832 );
			this.FormClosing += new FormClosingEventHandler( this.Form_FormClosing );
			this.Load += new EventHandler( this.CyraRelExportImportML045Form_Load );
			this.tabControl.ResumeLayout( false );
			this.tabPageExport.ResumeLayout( false );
			this.groupBoxExport.ResumeLayout( false );
			this.groupBoxExport.PerformLayout();
			this.tabPageImport.ResumeLayout( false );
			this.groupBoxImport.ResumeLayout( false );
			this.groupBoxImport.PerformLayout();
			this.tabPageDrawings.ResumeLayout( false );
			this.tabPageDrawings.PerformLayout();
			this.groupBoxDrawingFormats.ResumeLayout( false );
			this.groupBoxDrawingFormats.PerformLayout();
			this.groupBoxDrawingPackage.ResumeLayout( false );
			this.groupBoxDrawingPackage.PerformLayout();
			this.tabPagePackages.ResumeLayout( false );
			this.tabPagePackages.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) this.gridPersons ).EndInit();
			( (System.ComponentModel.ISupportInitialize) this.gridDrawings ).EndInit();
			this.tabPageModels.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) this.gridModels ).EndInit();
			this.tabPageSettings.ResumeLayout( false );
			this.tabPageSettings.PerformLayout();
			this.groupBoxConnection.ResumeLayout( false );
			this.groupBoxConnection.PerformLayout();
			this.tabPageAbout.ResumeLayout( false );
			this.tabPageAbout.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) this.pictureBoxLogo ).EndInit();
			this.tableLayoutPanel.ResumeLayout( false );
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout( false );
		}
		#endregion
	}
}
