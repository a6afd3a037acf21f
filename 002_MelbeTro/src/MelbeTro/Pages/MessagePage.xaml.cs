/*
 * Keeps a local message list, merges in messages from the server and shows the ones in the
 * configured language, with a delete mode and a mark-all-read action. MsgList holds the state: it
 * is loaded from AppData/ItemListData.dat at construction, and each merge, deletion or mark-read
 * writes it back with SaveMsgListData. Server replies go to MergeHttpMsglist, which rebuilds the
 * view through the dispatcher. The list box holds MsgControl items, which the delete actions map
 * back to MsgList entries by msgId.
 */
using MelbeTro.CoreFiles;
using MelbeTro.ControlElement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;

namespace MelbeTro.Pages
{
    /// <summary>
    /// Field names match the JSON keys of one server message, since Json.NET binds public fields to
    /// keys by name; SetDataFrom copies an item into a ValrevioMsgDetail.
    /// </summary>
    public class MsgItemDetail

    {
        public int active;
        public string descs;
        public string imgurl;
        public string language;
        public string messagecode;
        public string messagecontent;
        public string messageend;
        public string messageid;
        public string messagename;
        public string messagestar;
        public int messagetype;
        public string morelink;
        public string sorts;
        public string status;
        public string title;
    }

    class MsgListRequest
    {
        public string responseCode;
        public int Count;
        public List<MsgItemDetail> messageList;
    }


    /// <summary>
    /// MessagePage.xaml 的交互逻辑
    /// </summary>
    public partial class MessagePage : Page
    {
        /// <summary>
        /// Replaced as a whole by LoadListFromFile when the file parses to a non-null list;
        /// otherwise it starts empty.
        /// </summary>
        List<ValrevioMsgDetail> MsgList = new List<ValrevioMsgDetail>();

        public MessagePage()
        {
            InitializeComponent();
            TheApp.TheMsgPage = this;

            // AllCheckBtn's visibility doubles as the delete-mode flag read by bCheckMode, so it
            // starts hidden.
            AllCheckBtn.Visibility = Visibility.Hidden;

            // The cached list is shown before QuerryHttpMsg runs.
            LoadListFromFile();
            UpdateMsgListImp();

            QuerryHttpMsg();
        }

        public bool bCheckMode()
        {
            return AllCheckBtn.Visibility == Visibility.Visible;
        }

        public void DeleteMsgItem(string msgID)
        {
            // Removes the first matching control, then the first matching entry in MsgList; each
            // loop breaks right after Remove, because continuing a foreach over a List it has just
            // changed throws.
            foreach (MsgControl item in MsgContainer.Items)
            {
                if (item.msgId.Equals(msgID))
                {
                    MsgContainer.Items.Remove(item);
                    break;
                }
            }

            foreach (ValrevioMsgDetail msgDetail in MsgList)
            {
                if (msgDetail.MessageID.Equals(msgID))
                {
                    MsgList.Remove(msgDetail);
                    break;
                }
            }
            SaveMsgListData();
        }


        ~MessagePage()
        {

        }

        public void QuerryHttpMsg()
        {
            TheApp.TheHttpClient.QuerryNewMsgList();
        }

        private void CreateTempData()
        {
            ValrevioMsgDetail msgData = new ValrevioMsgDetail();
            MsgList.Add(msgData);

            SaveMsgListData();
        }

        public void MergeHttpMsglist(string strMsgList)
        {
            // A reply that is JSON null gives null here, and the merge stops with nothing changed.
            MsgListRequest newMsgList = JsonConvert.DeserializeObject<MsgListRequest>(strMsgList);
            if(newMsgList == null)
            {
                return;
            }
            Console.WriteLine("解析的返回码" + newMsgList.responseCode);
            // Count is the server's own field, not the length of messageList; zero skips the merge
            // even if messageList has entries.
            if (newMsgList.Count == 0)
            {
                //不需要更新
                return;
            }

            // The merge only adds: an ID already held is kept as it is, so its bRead stays, and
            // IDs missing from the reply are not removed. For example, local IDs 5 and 3 with a
            // reply of 7 and 5 give 7, 5, 3 after sorting.
            foreach (MsgItemDetail item in newMsgList.messageList)
            {

                string msgID = item.messageid;
                bool bLocalExist = false;
                foreach (ValrevioMsgDetail msgDetail in MsgList)
                {
                    if (msgDetail.MessageID.Equals(msgID))
                    {
                        bLocalExist = true;
                        break;
                    }
                }
                if (!bLocalExist)
                {
                    ValrevioMsgDetail msgData = new ValrevioMsgDetail();
                    msgData.SetDataFrom(item);
                    MsgList.Add(msgData);
                }
            }
            // Sort, save, then rebuild, so the file and the view hold the same newest-first order.
            SortmsgList();
            SaveMsgListData();
            UpdateMsgList();
        }

        /// <summary>
        /// Newest first: the larger MessageID, the server's message number, comes first.
        /// </summary>
        public void SortmsgList()
        {
            // IDs are parsed as long, so the order is numeric: "10" comes before "9", unlike in a
            // string sort.
            MsgList.Sort((a, b) => long.Parse(b.MessageID).CompareTo(long.Parse(a.MessageID)));
        }

        public void UpdateMsgList()
        {
            // Invoke blocks the caller until the rebuild has run on the page's dispatcher thread,
            // so this can be called from another thread.
            this.Dispatcher.Invoke(() => {
                UpdateMsgListImp();
            });            
        }

        /// <summary>
        /// Clears every control and adds one MsgControl per entry whose Language equals the
        /// configured language's ToString(); entries in other languages stay stored but are not
        /// shown.
        /// </summary>
        public void UpdateMsgListImp()
        {
            MsgContainer.Items.Clear();

            foreach (ValrevioMsgDetail msgDetail in MsgList)
            {
                if (msgDetail.Language.Equals(TheApp.TheConfig.SettingData.Language.ToString()))
                {
                    MsgControl msgElement = new MsgControl();
                    msgElement.SetMsgData(msgDetail);
                    MsgContainer.Items.Add(msgElement);
                }
            }
            Console.WriteLine("列表更新了");
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {

        }

        void AddAItem()
        {
            MsgControl aItem = new MsgControl();
            MsgContainer.Items.Add(aItem);
        }

        void LoadListFromFile()
        {
            try
            {
                // A missing file or bad JSON is logged to the console and leaves MsgList as it
                // was; the relative path resolves against the current directory.
                string strJson = File.ReadAllText("AppData/ItemListData.dat");
                List<ValrevioMsgDetail> loadedList = JsonConvert.DeserializeObject<List<ValrevioMsgDetail>>(strJson);
                if (loadedList != null)
                {
                    MsgList = loadedList;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        public void SaveMsgListData()
        {
            try
            {
                // Overwrites the file with the whole list; a failed write is only logged, so the
                // file can lag behind memory until the next save succeeds.
                File.WriteAllText("AppData/ItemListData.dat", JsonConvert.SerializeObject(MsgList));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // TopBtn shows whenever the list is scrolled away from offset zero.
            if (e.VerticalOffset != 0f)
            {
                TopBtn.Visibility = Visibility.Visible;
            }
            else
            {
                TopBtn.Visibility = Visibility.Hidden;
            }
        }

        void OnTopBtnClicked(object sender, RoutedEventArgs e)
        {
            int count = MsgContainer.Items.Count;
            if (count > 0)
            {
                // Scrolling the first item into view brings the list back to the top.
                MsgContainer.ScrollIntoView(MsgContainer.Items.GetItemAt(0));
            }
        }

        void OnAllCheckClicked(object sender, RoutedEventArgs e)
        {
            if (AllCheckBtn.IsChecked == true)
            {
                foreach (var item in MsgContainer.Items)
                {
                    (item as ListBoxItem).IsSelected = true;
                }
            }
            else
            {
                foreach (var item in MsgContainer.Items)
                {
                    (item as ListBoxItem).IsSelected = false;
                }
            }
        }

        bool bExistSelectedItem()
        {
            bool result = false;
            foreach (var item in MsgContainer.Items)
            {
                if ((item as ListBoxItem).IsSelected)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        void OnDeleteClicked(object sender, RoutedEventArgs e)
        {
            //取消之前选中的项
            foreach (var item in MsgContainer.Items)
            {
                (item as ListBoxItem).IsSelected = false;
            }
            
            ShowDeleteMode(true);
        }

        void OnCancleClicked(object sender, RoutedEventArgs e)
        {
            ShowDeleteMode(false);
        }

        void ShowDeleteMode(bool bShow)
        {
            // Delete mode swaps the select-delete and all-read buttons for confirm and cancel, and
            // shows a check box on each control.
            if (bShow)
            {
                //显示已选中
                ShowAllCheckBox(true);

                SelectDeletBtn.Visibility = Visibility.Hidden;
                AllMsgReadedBtn.Visibility = Visibility.Hidden;
                ComfirmDeleteBtn.Visibility = Visibility.Visible;
                CancleDeleteBtn.Visibility = Visibility.Visible;
                
                AllCheckBtn.Visibility = Visibility.Visible;

            }
            else
            {
               ShowAllCheckBox(false);

                SelectDeletBtn.Visibility = Visibility.Visible;
                AllMsgReadedBtn.Visibility = Visibility.Visible;
                ComfirmDeleteBtn.Visibility = Visibility.Hidden;
                CancleDeleteBtn.Visibility = Visibility.Hidden;

                AllCheckBtn.Visibility = Visibility.Hidden;
            }
        }

        void OnComfirmDeleteClicked(object sender, RoutedEventArgs e)
        {
            bool Exist = bExistSelectedItem();
            if (Exist)
            {
                // Walks backwards because DeleteMsgItem removes controls from MsgContainer; the
                // indexes not yet visited stay valid. With three items and indexes 0 and 2
                // selected, 2 is removed first, then 0.
                for (int i = MsgContainer.Items.Count - 1; i >= 0; i--)
                {
                    MsgControl item = MsgContainer.Items[i] as MsgControl;
                    if (item.IsSelected)
                    {
                        // Each deletion saves the file, so n selected items mean n writes.
                        DeleteMsgItem(item.msgId);
                    }
                }
                AllCheckBtn.IsChecked = false;
            }

            ShowDeleteMode(false);
        }

        void ShowAllCheckBox(bool bShow)
        {
            Visibility visibility = Visibility.Hidden;
            if (bShow)
                visibility = Visibility.Visible;

            AllCheckBtn.Visibility = visibility;
            foreach (MsgControl item in MsgContainer.Items)
            {
                item.ShowCheck(bShow);
            }
        }

        void OnAllReaded(object sender, RoutedEventArgs e)
        {
            // Read marks are hidden only on the shown controls, but bRead is set on every stored
            // entry, including those filtered out by language.
            foreach (MsgControl item in MsgContainer.Items)
            {
                item.HideTheReadMark(true);
            }
            foreach (ValrevioMsgDetail item in MsgList)
            {
                item.bRead = true;
            }
            SaveMsgListData();
        }
    }
}
