/*
 * Runs a news ticker that loads an RSS feed once on a background worker, then steps through its
 * items, publishing each title and first link through change-notifying properties. A Windows Forms
 * timer fires every 8000 ms, and each tick stops the timer and runs the worker. When completed,
 * the worker calls OnNext, which shows the next item and restarts the timer. NextCommand and
 * PrevCommand use the same stepping logic directly. Dispose nulls the timer, and IsDisposed reads
 * that as the disposed flag.
 */
using System.Windows.Input;
using System;
using System.Xml;
using System.Collections.Generic;
using System.ServiceModel.Syndication;
using System.Windows.Forms;
using System.ComponentModel;
using Devart.Shell.Common;

namespace RssTicker
{
	#region RssTickerViewModel
	internal class RssTickerViewModel : ViewModelBase
	{
		string rssString;
		string rssUrl;
		/// <summary>
		/// Holds the loaded feed items. It becomes null when loading fails, and from then on a tick
		/// stops the timer and returns without fetching.
		/// </summary>
		List<SyndicationItem> News = new List<SyndicationItem>(10);
		/// <summary>
		/// Index of the item being shown. It starts at -1, so the first OnNext shows item 0.
		/// </summary>
		int _newsIndex = -1;
		Timer timer;
		BackgroundWorker worker;
		ICommand _nextCommand, _prevCommand, _requestNavigate;

		#region Constructor,Destructor
		public RssTickerViewModel()
		{
			worker=new BackgroundWorker();

			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			timer = new Timer();
			timer.Interval = 8000;
			timer.Tick += new EventHandler(timer_Tick);
			timer.Start();
		}

		public override void Dispose()
		{
			if (timer != null)
			{
				timer.Stop();
				timer.Dispose();
				timer = null;
			}
			base.Dispose();
		}

		private bool IsDisposed()
		{
			return timer == null;
		}
		# endregion
		#region NextCommand
		public ICommand NextCommand
		{
			get
			{
				return _nextCommand ?? (_nextCommand = new RelayCommand(OnNext));
			}
		}
		#endregion
		#region PrevCommand
		public ICommand PrevCommand
		{
			get
			{
				return _prevCommand ?? (_prevCommand = new RelayCommand(OnPrev));
			}
		}
		#endregion
		#region RequestNavigate
		public ICommand RequestNavigate
		{
			get
			{
				return _requestNavigate;
			}
			set
			{
				_requestNavigate = value;
			}
		}
		#endregion
		#region RssString
		public string RssString
		{
			get
			{
				return rssString;
			}
			set
			{
				if (rssString != value)
				{
					rssString = value;
					OnPropertyChanged("RssString");
				}
			}
		}
		#endregion
		#region RssUrl
		public string RssUrl
		{
			get
			{
				return rssUrl;
			}
			set
			{
				if (rssUrl != value)
				{
					rssUrl = value;
					OnPropertyChanged("RssUrl");
				}
			}
		}
		# endregion
		#region OnNext
		private void OnNext()
		{
			if (IsDisposed())
				return;
			// With no items loaded yet, or while the worker may still be filling or clearing the
			// list, the timer is restarted, so the next tick tries again.
			if (worker.IsBusy || News == null || News.Count == 0)
			{
                if (!timer.Enabled)
				    timer.Start();
				return;
			}
			timer.Stop();
			// Wraps past the end: with 10 items, index 9 becomes 10 and is reset to 0.
			_newsIndex++;
			if (_newsIndex >= News.Count)
				_newsIndex = 0;
			// RssUrl changes only when the item has a link, so an item without links keeps the
			// previous item's URL.
			if (News[_newsIndex].Links != null && News[_newsIndex].Links.Count > 0)
				RssUrl = News[_newsIndex].Links[0].Uri.ToString();
			RssString = News[_newsIndex].Title.Text;
			timer.Start();
		}
		# endregion
		#region OnPrev
		private void OnPrev()
		{
			if (IsDisposed())
				return;
			if (worker.IsBusy || News == null || News.Count == 0)
			{
                if (!timer.Enabled)
				    timer.Start();
				return;
			}
			timer.Stop();
			// Wraps the other way: from 0 the index goes to -1 and becomes Count - 1, the last
			// item.
			_newsIndex--;
			if (_newsIndex < 0)
				_newsIndex = News.Count - 1;
			if (News[_newsIndex].Links != null && News[_newsIndex].Links.Count > 0)
				RssUrl = News[_newsIndex].Links[0].Uri.ToString();
			RssString = News[_newsIndex].Title.Text;
			timer.Start();
		}
		# endregion
		# region GetNews
		private void GetNews()
		{
			// Loads only into an empty, non-null list, so the feed is fetched once and later
			// worker runs return at once.
			if (News == null || News.Count != 0)
				return;
				
                News.Clear();

                // The feed address comes from the product info's rssFeed entry. A built-in default
                // is used when that entry is null.
                String url = Devart.Shell.ServiceManager.Shell.ProductInfo.GetString("rssFeed") ?? "http://www.vendor.example/rssnews.ashx";
				XmlReader _reader = null;
                try
                {
                    _reader = XmlReader.Create(url);
                    SyndicationFeed _feed = SyndicationFeed.Load(_reader);
                    News.AddRange(_feed.Items);
                }
                catch
                {
                    // Any failure to create the reader or load the feed discards the list.
                    News = null;
                }
                finally
                {
                    if (_reader != null)
                        _reader.Close();
                }
		}
		#endregion
		#region Event Handling
		private void timer_Tick(Object sender, EventArgs e)
		{
			// The timer stays stopped until OnNext restarts it after the worker completes, so
			// ticks do not pile up while a download runs.
			timer.Stop();
            if (News==null)
                return;
            if (!this.worker.IsBusy)
                worker.RunWorkerAsync();
		}
		private void worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			OnNext();	
		}
		private void worker_DoWork(Object sender, DoWorkEventArgs e)
		{
			GetNews();    
		}
		#endregion
	}
	#endregion
}
