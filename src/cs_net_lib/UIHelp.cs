/*
 * Connects the F1 key and a Tekla SaveLoad control's help button to HelpViewer.DisplayHelpTopic,
 * with one keyword for the whole form. Every constructor path subscribes OnFormLoad to the form's
 * Load. The HelpProvider constructors also subscribe SetupHelp, which runs after OnFormLoad.
 * SetupHelp looks for "<assembly name>.chm" in folders read from Tekla advanced options. If the
 * file exists, it points the HelpProvider and the SaveLoad control at it.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;

namespace cs_net_lib
{
	#region UIHelp
	/// <summary>
	/// HelpProviderを介し、HelpButtonキーでヘルプを表示する
	/// フォーム上のすべてのコントロールは同じキーワードとなる
	/// </summary>
	public partial class UIHelp
	{
		#region Fields
		private string helpFilePath;
		private string helpKeyword;
		private Form targetForm;
		private HelpProvider helpProvider;
		private SaveLoad saveLoadControl;
		#endregion

		#region Constructors
		/// <summary>
		/// Only stores references here. The help handlers are attached once the form raises Load.
		/// </summary>
		public UIHelp(Form form, string helpUrl, SaveLoad saveLoad)
		{
			targetForm = form;
			saveLoadControl = saveLoad;

			// ヘルプキーワード
			helpKeyword = helpUrl;

			// フォームロード
			targetForm.Load += new EventHandler(OnFormLoad);
		}

		/// <summary>
		/// Uses no SaveLoad control and treats number as the help keyword.
		/// </summary>
		public UIHelp(Form form, HelpProvider helpProvider, string number)
			: this(form, helpProvider, null, number)
		{
		}

		/// <summary>
		/// Keeps the help provider; on the form's Load the help file, named after the program, is
		/// looked for in the extension folders and set on the provider and the SaveLoad control.
		/// </summary>
		public UIHelp(Form form, HelpProvider helpProvider, SaveLoad saveLoad, string keyword)
			: this(form, keyword, saveLoad)
		{
			this.helpProvider = helpProvider;
			// This holds only a file name, for example "MyTool.chm" for an assembly named MyTool,
			// until ResolveHelpFilePath replaces it with a full path.
			helpFilePath = form.GetType().Assembly.GetName().Name + ".chm";
			targetForm.Load += new EventHandler(SetupHelp);
		}
		#endregion

		#region Methods
		private void SetupHelp(object sender, EventArgs e)
		{
			ResolveHelpFilePath();

			// When no file is found, the provider and SaveLoad are left unchanged. F1 and the help
			// button still go to HelpViewer with the keyword.
			if (File.Exists(helpFilePath))
			{
				// ローカルのヘルプファイルを使用するとき
				helpProvider.HelpNamespace = helpFilePath;
				helpProvider.SetHelpNavigator(targetForm, HelpNavigator.Topic);
				helpProvider.SetHelpKeyword(targetForm, helpKeyword);

				if (saveLoadControl != null)
				{
					saveLoadControl.HelpUrl = helpFilePath;
					saveLoadControl.HelpKeyword = helpProvider.GetHelpKeyword(targetForm);
				}
			}
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			// フォーム上でヘルプを呼び出せるようにする
			targetForm.HelpRequested += new HelpEventHandler(OnHelpRequested);

			if (saveLoadControl != null)
				saveLoadControl.HelpOpenClicked += new EventHandler(OnHelpOpenClicked);
		}

		/// <summary>
		/// ヘルプボタンが呼び出された際
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnHelpOpenClicked(object sender, EventArgs e)
		{
			HelpViewer.DisplayHelpTopic(helpKeyword);
		}

		/// <summary>
		/// F1キーを押して起動したとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnHelpRequested(object sender, HelpEventArgs e)
		{
			HelpViewer.DisplayHelpTopic(helpKeyword);
		}

		/// <summary>
		/// ヘルプファイルの場所を探す
		/// </summary>
		private void ResolveHelpFilePath()
		{
			// 初期化
			string extensionFolderNameA = string.Empty;
			// The folders are tried in this order: XS_EXTENSION_FOLDER, then XS_FIRM, then an
			// ExtensionEx folder under XSDATADIR. The last candidate is kept even if it does not
			// exist, which leaves the existence check to SetupHelp.
			string extensionFolderFull;

			// 拡張機能のフォルダを確認する
			Misc.GetTeklaAdvancedOption("XS_EXTENSION_FOLDER", ref extensionFolderNameA);
			extensionFolderFull = Path.Combine(extensionFolderNameA, helpFilePath);

			// 見つからなければ次のフォルダを確認する
			if (!File.Exists(extensionFolderFull))
			{
				Misc.GetTeklaAdvancedOption("XS_FIRM", ref extensionFolderNameA);
				extensionFolderFull = Path.Combine(extensionFolderNameA, helpFilePath);
			}

			if (!File.Exists(extensionFolderFull))
			{
				Misc.GetTeklaAdvancedOption("XSDATADIR", ref extensionFolderNameA);
				extensionFolderFull = Path.Combine(extensionFolderNameA, "ExtensionEx");
				extensionFolderFull = Path.Combine(extensionFolderFull, helpFilePath);
			}

			helpFilePath = extensionFolderFull;
		}
		#endregion
	}
	#endregion

}
