/*
 * A serializable message record. The parameterless constructor fills every field with fixed
 * default values, so a new instance has no null strings. SetDataFrom copies a server-side
 * MsgItemDetail into it, converting the message type to text and clearing the read and important
 * flags.
 */
using System;

namespace MelbeTro.CoreFiles
{
    [Serializable()]
    public class ValrevioMsgDetail
    {
        public String MessageID;
        public String MsgType;
        public String ImageUrl;
        public String MoreLink;
        public String StrTitle;
        public String StrContent;
        public String endTime;
        public String Language;

        public bool bRead;
        public bool bImportant;

        public ValrevioMsgDetail()
        {
            //初始数据
            MessageID = "11";
            MsgType = "2";
            ImageUrl = "http://www.baidu.com";
            MoreLink = "http://www.hao123.com";
            
            StrTitle = "这是标题";
            StrContent = "听说内容要很长，很长，观众才会注意，但是我觉得太长了不好读";
            endTime = "2018-3-22 18:59:59";
            Language = "zh_CN";

            bRead = false;
            bImportant = false;
        }

        public void SetDataFrom(Pages.MsgItemDetail item)
        {
            MessageID = item.messageid;
            MsgType = item.messagetype.ToString();
            ImageUrl = item.imgurl;
            MoreLink = item.morelink;
            StrTitle = item.title;
            StrContent = item.messagecontent;
            endTime = item.messageend;
            Language = item.language;
            // Every import starts the message as unread and not important, whatever was stored
            // before.
            bRead = false;
            bImportant = false;
        }
    }

}
