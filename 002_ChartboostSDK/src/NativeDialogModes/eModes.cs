namespace NativeDialogModes {
	/// Modes for the facebook dialog
	public enum eModes {
		/// Standard webview share dialog
		WEBVIEW_DIALOG_MODE = 0,
		
		/// Fast app switch dialog, for iOS 6 only
		FAST_APP_SWITCH_SHARE_DIALOG = 1,
	}
}
