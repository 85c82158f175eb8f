/*
 * A WPF window that offers word suggestions as the user types and learns from what is typed or
 * loaded, all through the shared DictionaryApi.Instance. Typing queries suggestions, and a
 * double-click records the chosen pair and writes the word into the box. Enter teaches the whole
 * line, and a loaded text file is analysed on another thread while the window stays disabled.
 * Progress events drive the progress bar, and after each change the word grid is rebound to the
 * current set. The dictionary is saved when the window closes.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GlobalHookDemo.Views;
using Microsoft.Win32;

namespace GlobalHookDemo {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
        public MainWindow() {
            InitializeComponent();
            // analyze raises these off the UI thread, so each handler marshals through the dispatcher.
            DictionaryApi.Instance.InitializeProgressBarEvent += InitializeProgressBar;
            DictionaryApi.Instance.ProgressBarMaximumEvent += ProgressBarMaximum;
            DictionaryApi.Instance.ProgressBarIncreaseEvent += ProgressBarIncrease;
            DictionaryApi.Instance.FinishProgressBarEvent += FinishProgressBar;
            RefreshWords();
        }

        /// <summary>
        /// updateUsage and updateDictionary replace the set, so the list takes the current one.
        /// </summary>
        private void RefreshWords() {
            wordsGrid.ItemsSource = DictionaryApi.Instance.words;
            // SortedSet raises no change notifications, so Refresh is what makes the grid show
            // in-place changes such as RemoveWord.
            wordsGrid.Items.Refresh();
        }

        /// <summary>
        /// Asks for the last two space-separated parts: "dzis ala m" asks "ala m".
        /// </summary>
        private void textBox_TextChanged(object sender, TextChangedEventArgs e) {
            String[] parts = textBox.Text.Split(' ');
            // One part sends the whole text. "ala " splits into "ala" and "", giving the query
            // "ala ", which findWordsStartWith answers with the words that followed "ala".
            String query = parts.Length < 2 ? textBox.Text : parts[parts.Length - 2] + " " + parts[parts.Length - 1];
            suggestionsList.ItemsSource = DictionaryApi.Instance.findWordsStartWith(query);
        }

        private void suggestionsList_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            String chosen = suggestionsList.SelectedItem as String;
            // SelectedItem is null when nothing is selected, such as a double-click on an empty
            // area.
            if (chosen == null) return;
            String[] parts = textBox.Text.Split(' ');
            // With "ala m" and the pick "ma", before is "ala", so the pair ala→ma is counted. With
            // just "m", before is "", so only "ma" itself is counted.
            String before = parts.Length < 2 ? "" : parts[parts.Length - 2];
            if (before.Length > 0) DictionaryApi.Instance.updateUsage(before, chosen);
            else DictionaryApi.Instance.updateUsage(chosen, null);
            // The last part, the one being typed, is replaced; for "ala " that is the empty part
            // after the space.
            parts[parts.Length - 1] = chosen;
            // The trailing space makes the next query end in the chosen word plus a space, so the
            // suggestions become its followers.
            textBox.Text = String.Join(" ", parts) + " ";
            textBox.CaretIndex = textBox.Text.Length;
            textBox.Focus();
            RefreshWords();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key != Key.Enter) return;
            // The line is analysed on the UI thread, and updateDictionary then runs before the
            // grid is rebound.
            DictionaryApi.Instance.analyze(textBox.Text, false);
            DictionaryApi.Instance.updateDictionary();
            textBox.Clear();
            RefreshWords();
        }

        private void removeButton_Click(object sender, RoutedEventArgs e) {
            WordEntry entry = wordsGrid.SelectedItem as WordEntry;
            if (entry == null) return;
            DictionaryApi.Instance.RemoveWord(entry);
            RefreshWords();
        }

        private void loadButton_Click(object sender, RoutedEventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "*.txt|*.txt";
            if (dialog.ShowDialog(this) != true) return;
            String text = File.ReadAllText(dialog.FileName);
            // The window stays disabled while analyze changes the set off the UI thread.
            IsEnabled = false;
            // The delegate ignores its IAsyncResult argument. BeginInvoke runs it on another
            // thread and calls AnalyzeCompleted on that thread when it ends.
            AsyncCallback callback = result => DictionaryApi.Instance.analyze(text);
            callback.BeginInvoke(null, AnalyzeCompleted, null);
        }

        protected void AnalyzeCompleted(IAsyncResult result) {
            this.Dispatcher.BeginInvoke(new Action(() => {
                // This work is marshalled to the UI thread so the set and the grid are only
                // touched there once analyze has finished.
                DictionaryApi.Instance.updateDictionary();
                RefreshWords();
                IsEnabled = true;
            }));
        }

        private void InitializeProgressBar() {
            this.Dispatcher.BeginInvoke(new Action(() => progressBar.Value = 0));
        }

        private void ProgressBarMaximum(double max) {
            this.Dispatcher.BeginInvoke(new Action(() => progressBar.Maximum = max));
        }

        private void ProgressBarIncrease() {
            // Each increase event adds one. The tests expect five increases and a maximum of 5 for
            // their two-line sample.
            this.Dispatcher.BeginInvoke(new Action(() => progressBar.Value++));
        }

        private void FinishProgressBar() {
            // This fills the bar whatever count the increases reached.
            this.Dispatcher.BeginInvoke(new Action(() => progressBar.Value = progressBar.Maximum));
        }

        private void settingsButton_Click(object sender, RoutedEventArgs e) {
            new SettingsWindow { Owner = this }.Show();
        }

        private void exitButton_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        /// <summary>
        /// Saves the dictionary to slownik.txt, where LoadingWindow reads it at the next start.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e) {
            DictionaryApi.Instance.SaveDictionary();
        }
    }
}
