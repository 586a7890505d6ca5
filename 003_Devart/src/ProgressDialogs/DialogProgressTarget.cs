/*
 * Shows analysis progress in a modal dialog over a text editor and turns the dialog's Cancel into
 * a cancellation token. Dialog work runs on the thread of ServiceManager.SyncInvoke, and calls
 * from other threads are posted there with BeginInvoke.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Devart.DbForge.CodeAnalysis;
using Devart.Shell;
using Devart.Shell.Controls;


namespace ProgressDialogs
{
	internal class DialogProgressTarget : IProgressTarget
	{
		public DialogProgressTarget(ITextEditor textEditor)
		{
			_textEditor = textEditor;
			_syncInvoke = ServiceManager.SyncInvoke;
			_cts = new CancellationTokenSource();
		}

		public CancellationToken CancellationToken
		{
			get { return _cts.Token; }
		}

		public void StartProgress(string message)
		{
			// Always posted, so StartProgress returns without waiting for the dialog; a Cancel
			// result from the dialog cancels the token.
			_syncInvoke.BeginInvoke(new Action(delegate()
				{
					_progressForm = new ProgressDialog();
					_progressForm.Title = message;
					_progressForm.Style = ProgressBarStyle.Blocks;
					if (_textEditor.ShowWinFormsDialog(_progressForm) == DialogResult.Cancel)
						_cts.Cancel();
				}), null);
		}

		public void SetProgress(long value)
		{
			// Only a changed whole value is sent on; updates that run before the posted dialog
			// exists find it null and are dropped.
			var progress = (int)value;
			if (_progress != progress)
			{
				_progress = progress;
				CheckAndInvokeNeeded(new Action(
						delegate()
						{
							if (_progressForm != null)
								_progressForm.Progress = progress;
						}));
			}
		}

		public void SetMessage(string message)
		{
			CheckAndInvokeNeeded(new Action(
				delegate()
					{
						if(_progressForm != null)
							_progressForm.Title = message;
					}));
		}

		public void FinishProgress()
		{
			// Resetting the last value lets the next run's first update through unless that update
			// is 0.
			_progress = 0;
			CheckAndInvokeNeeded(new Action(delegate()
					{
						if (_progressForm != null)
						{
							// Setting DialogResult closes the dialog, so ShowWinFormsDialog in
							// StartProgress returns OK and does not cancel the token.
							_progressForm.DialogResult = DialogResult.OK;
							_progressForm = null;
						}
						// On the UI thread, after any cancel from the dialog: a cancelled run leaves
						// the next one a fresh token.
						if (_cts.IsCancellationRequested)
							_cts = new CancellationTokenSource();
					}));
		}

		private void CheckAndInvokeNeeded(Action action)
		{
			if (_syncInvoke.InvokeRequired)
				_syncInvoke.BeginInvoke(action, null);
			else
				action();
		}

		private ITextEditor _textEditor;
		private System.ComponentModel.ISynchronizeInvoke _syncInvoke;
		private CancellationTokenSource _cts;
		private ProgressDialog _progressForm;
		private int _progress;
	}
}
