/*
 * Tests for the search binding, the resource display-name attribute and the look-up popup. The
 * first test records the start and cancel requests that the binding raises as its SearchProcessing
 * flag changes. It then reads the feature count that the shared analytics service has collected.
 * The second test counts PropertyChanged notifications. The popup test checks that the popup's
 * height tracks the number of rows matching the typed text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Devart.DbForge;
using Devart.DbForge.SqlSearch;
using Devart.Shell;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using SqlSearch.Bindings;
using SqlSearch.Controls;
using Xunit;

namespace Tests.Search
{
    public class SearchBindingTests
    {
        [Fact]
        public void ExecuteSearch_StartsWithTheText_AndWhileRunningOnlyCancels()
        {
            // Analytics is a static shared service and is added only when absent, so an earlier
            // test may already have counted features; this is why the count below is checked with
            // >= 2.
            if (ServiceManager.Analytics == null)
                ServiceManager.AddService<IAnalyticsService>(new AnalyticsService());
            var binding = new SearchBinding(new SearchState(), new SearchHost());
            binding.ObjectSearchMode = ObjectSearchMode.Name;
            var raised = new List<string>();
            // Concatenating a null string yields just the prefix, so the expected "start:" holds
            // whether a null search leaves SearchString null or empty.
            binding.AddStartSearchRequest(delegate { raised.Add("start:" + binding.SearchString); });
            binding.AddCancelSearchRequest(delegate { raised.Add("cancel"); });

            binding.ExecuteSearch("orders");
            // While SearchProcessing is true, ExecuteSearch is expected to raise only the cancel
            // request, so "other" never reaches the list.
            binding.SearchProcessing = true;
            binding.ExecuteSearch("other");
            binding.SearchProcessing = false;
            binding.ExecuteSearch(null);

            Assert.Equal(new[] { "start:orders", "cancel", "start:" }, raised);
            // Two starts ran in Name mode above, and the feature key is that mode under the
            // SqlSearch prefix.
            Assert.True(((AnalyticsService)ServiceManager.Analytics).Features["SqlSearch.Name"] >= 2);
        }

        [Fact]
        public void SearchAllowed_NotifiesOnlyOnChange()
        {
            var binding = new SearchBinding(new SearchState(), new SearchHost());
            var changes = new List<string>();
            binding.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
            // Setting the same value twice must raise nothing the second time, so true then false
            // gives exactly two notifications.
            binding.SearchAllowed = true;
            binding.SearchAllowed = true;
            binding.SearchAllowed = false;
            Assert.Equal(new[] { "SearchAllowed", "SearchAllowed" }, changes);
        }

        [Fact]
        public void ResourceDisplayName_ReadsTheCaptionByKey_AndFailsOnAMissingKey()
        {
            // The Name key resolves to its resource caption; the Databases key has none, and
            // reading DisplayName is expected to throw NullReferenceException instead of returning
            // a fallback.
            Assert.Equal(CommonServicesSR.SqlSearchColumnName, new ResourceDisplayNameAttribute(typeof(CommonServicesSR), SearchColumnNames.Name).DisplayName);
            Assert.Throws<NullReferenceException>(() => new ResourceDisplayNameAttribute(typeof(CommonServicesSR), SearchColumnNames.Databases).DisplayName);
        }

        /// <summary>
        /// Overrides the popup factory so the look-up edit opens the XtraPopupLookUpEditForm whose
        /// height, size bar and close button the test checks.
        /// </summary>
        class Edit : LookUpEdit
        {
            protected override PopupLookUpEditForm CreatePopupForm() => new XtraPopupLookUpEditForm(this);
        }

        [Fact]
        public void Popup_HeightFollowsFilteredRows_AndHidesWhenNoneMatch()
        {
            using (var edit = new Edit { DataSource = new[] { "customers", "customer_names", "customer_count", "find_customer", "customer_id", "orders" } })
            {
                edit.ShowPopup();
                var form = edit.PopupForm;
                int border = form.ViewInfo.CalcBorderSize().Height;
                // Unfiltered, the height is rows times row height plus the border; for example,
                // six rows of 20 with a 2-pixel border give 122.
                Assert.Equal(6 * form.ViewInfo.RowHeight + border, form.Height);
                Assert.False(form.ViewInfo.ShowSizeBar);
                Assert.Equal(BlobCloseButtonStyle.None, form.CloseButtonStyle);

                // "customer" matches five of the six names, including find_customer, so the filter
                // matches anywhere in a name; only orders drops out.
                edit.Text = "customer";
                Assert.Equal(5 * form.ViewInfo.RowHeight + border, form.Height);
                Assert.True(form.Visible);

                // No name contains "nothing", so zero rows match and the popup is hidden instead
                // of shrunk to its border.
                edit.Text = "nothing";
                Assert.False(form.Visible);
            }
        }
    }
}
