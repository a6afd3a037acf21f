/*
 * A list-box item that shows one message: its title, its content and an unread marker. SetMsgData
 * binds a ValrevioMsgDetail to the item and keeps it. A left-button release, or the routed
 * show-detail handler, marks the message read, asks TheApp.TheMsgPage to save, and navigates the
 * main window to the message's MoreLink, unless the message page is in check mode. In check mode,
 * a checkbox is shown and it mirrors the item's selection state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelbeTro.CoreFiles;

namespace MelbeTro.ControlElement
{
    /// <summary>
    /// MsgControl.xaml 的交互逻辑
    /// </summary>
    public partial class MsgControl : ListBoxItem
    {
        /// <summary>
        /// Null until SetMsgData runs, so SetMsgData must be called before any detail-opening path,
        /// which dereferences it.
        /// </summary>
        public ValrevioMsgDetail saveMsgDetail;
        /// <summary>
        /// Sent to the message page when deleting; it stays "0" until SetMsgData copies the real
        /// MessageID.
        /// </summary>
        public string msgId = "0";
        public MsgControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 通过docDetail内的数据来设置整个消息控件的ui数据
        /// </summary>
        /// <param name="msgDetail"></param>
        public void SetMsgData(ValrevioMsgDetail msgDetail)
        {
            saveMsgDetail = msgDetail;
            msgId = msgDetail.MessageID;
            // Binding always resets the layout to non-check mode, whatever ShowCheck set earlier.
            ContentGrid.Margin = new Thickness(0, 0, 0, 0);
            ItemCheckBox.Visibility = Visibility.Collapsed;
            TitalLabel.Text = msgDetail.StrTitle;
            ContenLabel.Text = msgDetail.StrContent;

            // The marker is visible exactly when the message is unread.
            if (msgDetail.bRead == false)
            {
                bReadMaker.Visibility = Visibility.Visible;
            }
            else
            {
                bReadMaker.Visibility = Visibility.Collapsed;
            }
        }
   
        public void ShowCheck(bool bShow)
        {
            if (bShow)
            {
                ItemCheckBox.Visibility = Visibility.Visible;
                // The 35-unit left margin shifts the content right to make room for the
                // now-visible checkbox; hiding the checkbox restores a zero margin.
                ContentGrid.Margin = new Thickness(35, 0, 0, 0);
            }else{
                ItemCheckBox.Visibility = Visibility.Collapsed;
                ContentGrid.Margin = new Thickness(0, 0, 0, 0);
            }
        }

        public void ShowReadMarker(bool bShow)
        {
            if (bShow)
            {
                bReadMaker.Visibility = Visibility.Visible;
            }else
                bReadMaker.Visibility = Visibility.Collapsed;
        }

        #region 交互
        private void OnDoubleClicked(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                Console.WriteLine("左键双击");
            }
        }

        private void OnSelected(object sender, RoutedEventArgs e)
        {
            // Selection and unselection both copy IsSelected, so the checkbox always reflects the
            // item's current selection.
            ItemCheckBox.IsChecked = IsSelected;
        }

        private void OnUnselected(object sender, RoutedEventArgs e)
        {
            ItemCheckBox.IsChecked = IsSelected;
        }

        private void OnDeleteThisItem(object sender, RoutedEventArgs e)
        {
            DeleteThisItem();
        }

        void DeleteThisItem()
        {
            TheApp.TheMsgPage.DeleteMsgItem(msgId);
        }

        /// <summary>
        /// 左键点击是打开这个消息的详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ShowThisDetail();
        }

        private void OnShowThisDetail(object sender, RoutedEventArgs e)
        {
            ShowThisDetail();
        }

        void ShowThisDetail()
        {
            // In check mode a click only affects selection, so no detail page opens and the read
            // state is left alone.
            if (TheApp.TheMsgPage.bCheckMode())
                return;

            // Only the first open of an unread message hides the marker, sets bRead and triggers a
            // save; later opens skip straight to navigation.
            if (saveMsgDetail.bRead == false)
            {
                bReadMaker.Visibility = Visibility.Collapsed;
                saveMsgDetail.bRead = true;
                TheApp.TheMsgPage.SaveMsgListData();
            }

            //打开详情页
            TheApp.TheMainWindow.NavitgateToMsgDetailPage(saveMsgDetail.MoreLink);
        }
        #endregion

        /// <summary>
        /// The inverse of ShowReadMarker: passing true hides the marker.
        /// </summary>
        public void HideTheReadMark(bool bHide)
        {
            if (bHide)
            {
                bReadMaker.Visibility = Visibility.Collapsed;
            }else
                bReadMaker.Visibility = Visibility.Visible;
        }
    }
}
