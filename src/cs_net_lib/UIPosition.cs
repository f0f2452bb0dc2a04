/*
 * Remembers each form's screen position in the current user's registry, under REG_URL followed by
 * the form's name. It stores X and Y relative to the working area of the screen the form was on,
 * together with that screen's device name. The position is saved on Deactivate and FormClosed and
 * restored on Load, where it is pulled back inside the screen. LocationChanged keeps the current
 * and previous location and window state, so a minimised form can still save where it was before
 * it was minimised. The constructor can also fix the form's size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;

namespace cs_net_lib
{
	/// <summary>
	/// 前回の起動位置を記録し、それを取得する クラス
	/// </summary>
	public class UIPosition
	{
		/// <summary>
		/// The form name is appended with no separator. For a form named "MyApp.MainForm", the key
		/// is "SOFTWARE\Tekla\CS_APPMyApp.MainForm".
		/// </summary>
		private const string REG_URL = @"SOFTWARE\Tekla\CS_APP";

		private Point currentLocation;
		private Point lastLocation;
		private Form form;
		private string formName;
		/// <summary>
		/// These fields hold boxed FormWindowState values. They are compared with object.Equals,
		/// not with ==.
		/// </summary>
		private Enum currentWindowState;
		private Enum lastWindowState;

		/// <param name="dialog"></param>
		/// <param name="enambleFixedSize"></param>
		public UIPosition(Form dialog, bool enambleFixedSize = true)
			: this()
		{
			form = dialog;

			// フォーム名を取得する
			GetFormName();

			form.FormClosed += new FormClosedEventHandler(OnFormClosed);
			form.Load += new EventHandler(OnFormLoad);
			form.Deactivate += new EventHandler(OnDeactivate);
			form.LocationChanged += new EventHandler(OnLocationChanged);

			// サイズを固定
			if (enambleFixedSize)
			{
				// Locks the form to its size at construction by setting MinimumSize and
				// MaximumSize to it.
				FixSize();
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private UIPosition()
		{
			formName = string.Empty;
			form = null;
			currentLocation = new Point();
			lastLocation = new Point();
		}

		/// <summary>
		/// フォームが非アクティブになったとき、位置を記録する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnDeactivate(object sender, EventArgs e)
		{
			SavePosition();
		}

		/// <summary>
		/// フォームが閉じたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			SavePosition();
		}

		/// <summary>
		/// フォーム名を取得する
		/// </summary>
		void GetFormName()
		{
			if (form != null)
			{
				// Keeps the text before the first comma of the top-level control's ToString(). For
				// example, "MyApp.MainForm, Text: Settings" becomes "MyApp.MainForm".
				formName = form.TopLevelControl.ToString();

				string[] nameParts;
				nameParts = formName.Split(new char[] { ',' });
				formName = nameParts[0];
			}
		}

		/// <summary>
		/// フォーム移動量をモニタ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnLocationChanged(object sender, EventArgs e)
		{
			// The current values move into last before the new ones are read. Once the form is
			// minimised, last still holds the earlier position.
			lastLocation = currentLocation;
			lastWindowState = currentWindowState;

			if (form != null)
			{
				currentLocation = form.Location;
				currentWindowState = form.FindForm().WindowState;
			}
		}

		/// <summary>
		/// フォームの位置情報を引っ張る
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnFormLoad(object sender, EventArgs e)
		{
			RestorePosition();

			if (form != null)
			{
				// Both states start from the restored form's state, so the first LocationChanged
				// has a valid previous state.
				lastWindowState = form.FindForm().WindowState;
				currentWindowState = form.FindForm().WindowState;
			}
		}

		/// <summary>
		/// 前回の位置をレジストリから取得
		/// </summary>
		/// <param name="key"></param>
		/// <param name="point"></param>
		/// <param name="deviceName"></param>
		/// <returns></returns>
		bool LoadPosition(string key, ref Point point, ref string deviceName)
		{
			bool result = false;

			try
			{
				// レジストリキーを取得する
				RegistryKey subKey;
				// OpenSubKey returns null when the key does not exist. On the first run this means
				// no saved position.
				subKey = Registry.CurrentUser.OpenSubKey(REG_URL + key);

				// レジストリキーがなかったら終了
				if (subKey == null)
					return false;

				// レジストリ値の取得
				point.X = (int)subKey.GetValue("X");
				point.Y = (int)subKey.GetValue("Y");
				deviceName = (string)subKey.GetValue("DeviceName");
				subKey.Close();
				// デバイス名がなかったら終了
				if (deviceName == null)
					return false;
				// 全ての値がうまく取れたら
				result = true;
			}
			// エラー処理
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 現在の位置を記録する
		/// </summary>
		private void SavePosition()
		{
			// 最小化されているときは、最小化される前の位置を記録する
			bool useLastLocation = false;
			if ((form != null) && (form.WindowState == FormWindowState.Minimized))
			{
				// Nothing is saved if no earlier location is known or the form was already
				// minimised before the last move.
				if ((lastLocation.IsEmpty) || object.Equals(lastWindowState, FormWindowState.Minimized))
					return;

				useLastLocation = true;
			}

			// 起動位置の記録処理
			Screen s = Screen.PrimaryScreen;
			if (form != null)
			{
				Screen.GetWorkingArea(form);
				s = Screen.FromControl(form);
			}

			// The location is stored relative to the working area. If the working area starts at
			// Left=1920 and the form is at X=2020, the stored X is 100.
			Point p = new Point();
			if (useLastLocation)
				p = new Point(lastLocation.X - s.WorkingArea.Left, lastLocation.Y - s.WorkingArea.Top);
			else if (form != null)
				p = new Point(form.Location.X - s.WorkingArea.Left, form.Location.Y - s.WorkingArea.Top);

			SavePosition(formName, p, s);
		}

		/// <param name="key"></param>
		/// <param name="point"></param>
		/// <param name="s"></param>
		/// <returns></returns>
		bool SavePosition(string key, Point point, Screen s)
		{
			bool result = false;
			try
			{
				// レジストリキーを取得する
				RegistryKey lastModifyDate;
				// CreateSubKey opens the key, or creates it if it is missing, so that saving works
				// the first time.
				lastModifyDate = Registry.CurrentUser.CreateSubKey(REG_URL + key);

				// レジストリ値を更新
				lastModifyDate.SetValue("X", point.X);
				lastModifyDate.SetValue("Y", point.Y);
				lastModifyDate.SetValue("DeviceName", s.DeviceName);
				lastModifyDate.Close();

				// 値を更新したら
				result = true;
			}

			// エラー
			catch (Exception)
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// 前回の位置を復帰し、スクリーン内に収める
		/// </summary>
		private void RestorePosition()
		{
			var screens = Screen.AllScreens;
			if (screens.Length < 1)
				return;

			// 既定の位置情報
			Rectangle primaryArea = Screen.PrimaryScreen.WorkingArea;
			int height = primaryArea.Height;

			int width = Screen.PrimaryScreen.WorkingArea.Width;
			Screen screen = Screen.PrimaryScreen;

			int divisor = 5;
			int margin = 20;

			// The default position is one fifth into the primary working area. For a 1920×1040
			// area that is (384, 208).
			Point savedPoint = new Point(width / divisor, height / divisor);
			Point point = new Point(width / divisor, height / divisor);

			string deviceName = string.Empty;
			if (LoadPosition(formName, ref savedPoint, ref deviceName))
			{
				// デバイス名が一致するスクリーンが見つからない場合は、既定の位置のままとする
				bool found = false;
				// The saved point is used only if a connected screen has the saved device name.
				// Otherwise the default point on the primary screen is kept.
				foreach (var item in screens)
				{
					if (item.DeviceName.Equals(deviceName))
					{
						found = true;
						height = item.WorkingArea.Height;
						width = item.WorkingArea.Width;
						screen = item;
						point = savedPoint;
					}
				}

				if (!found)
					deviceName = screens[0].DeviceName;

				// 座標がスクリーンからはみ出していたら戻す

				// 横↑
				if (point.X > width - margin)
				{
					if (form != null)
						point.X = width - form.Width;
				}
				// 横↓
				else if (point.X < (0 - margin))
				{
					point.X = 0;
				}
				// 縦↑
				if (point.Y > height - margin)
				{
					if (form != null)
						point.Y = height - form.Height;
				}
				// 縦↓
				else if (point.Y < (0 - margin))
				{
					point.Y = 0;
				}
			}

			// Converts the point from working-area coordinates back to desktop coordinates for the
			// chosen screen.
			point.X += screen.WorkingArea.Left;
			point.Y += screen.WorkingArea.Top;

			if (form != null)
				form.Location = point;
		}

		/// <summary>
		/// ウィンドウのサイズを固定する
		/// </summary>
		private void FixSize()
		{
			Form target = form;
			if (target != null)
			{
				form.MinimumSize = form.Size;
				form.MaximumSize = form.Size;
			}
		}

	}
}
