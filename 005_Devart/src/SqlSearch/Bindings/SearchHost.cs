/*
 * Bind wires the button and the Enter key to binding.ExecuteSearch with the box's text, then
 * mirrors the binding's property changes back onto the button caption, the enabled state and the
 * text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SqlSearch.Bindings
{
  /// <summary>
  /// Search box of the search window: a text box and a button that starts or cancels through the binding.
  /// </summary>
  internal class SearchHost : UserControl
  {
    private readonly TextBox textBox = new TextBox();
    private readonly Button button = new Button();
    private SearchBinding binding;

    public SearchHost()
    {
      Height = 28;
      textBox.Dock = DockStyle.Fill;
      button.Dock = DockStyle.Right;
      button.Text = "Search";
      // The button is added last, so it docks to the right first and the text box fills the rest.
      Controls.Add(textBox);
      Controls.Add(button);
    }

    public SearchBinding Binding { get { return binding; } }

    public void Bind(SearchBinding searchBinding)
    {
      binding = searchBinding;
      Enabled = binding.SearchAllowed;
      button.Click += delegate { binding.ExecuteSearch(textBox.Text); };
      textBox.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) binding.ExecuteSearch(textBox.Text); };
      binding.PropertyChanged += OnBindingChanged;
    }

    private void OnBindingChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "SearchProcessing")
        button.Text = binding.SearchProcessing ? "Stop" : "Search";
      else if (e.PropertyName == "SearchAllowed")
        Enabled = binding.SearchAllowed;
      else if (e.PropertyName == "SearchString" && textBox.Text != binding.SearchString)
        textBox.Text = binding.SearchString;
    }
  }
}
