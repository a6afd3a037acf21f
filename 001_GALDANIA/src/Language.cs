/*
 * Stores, for one language, the text, images and layout of a Windows Forms interface. Each message
 * string has a matching Point, each image a Bitmap with a Point and Size, and each button a plain
 * and a _down Bitmap sharing one Point and Size. The fields are public and are paired only by
 * their names, so code that reads or writes them must use those exact names. The one method,
 * GetConfig, is virtual with an empty body, so a plain instance keeps strings and bitmaps null and
 * every Point and Size at zero until other code assigns them.
 */
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Drawing;

namespace GALDANIA
{
    /// <summary>
    /// Declared with no access modifier, so it is internal to its assembly; it does not implement
    /// IDisposable, so releasing the Bitmap objects its fields reference is left to other code.
    /// </summary>
    class Language
    {
        /// <summary>
        /// Starts as null; no member of this class reads or sets it, so its contents are whatever
        /// the assigning code puts there.
        /// </summary>
        public string resPath;

        //操作提示
        public string VersionLabelText;
        /// <summary>
        /// Every text field is followed by a Point whose name adds _point to the text field's name;
        /// the two are linked by name alone, and a Point never assigned is (0, 0).
        /// </summary>
        public Point VersionLabelText_point;
        public string versionNotesText;
        public Point versionNotesText_point;

        public string nowVersionLabelText;
        public Point nowVersionLabelText_point;

        public string newVersionLabelText;
        public Point newVersionLabelText_point;
        public string newversionNotesText;
        public Point newversionNotesText_point;


        /// <summary>
        /// The controller, hmd and basestation groups use the same five stems (update, notupdate,
        /// updatesuc, updatefail, updatefail2), each with its own Point; a stem added to one group
        /// has no counterpart in the others unless it is added there too.
        /// </summary>
        public string controllerupdate;
        public Point controllerupdate_point;

        public string controllernotupdate;
        public Point controllernotupdate_point;

        public string controllerupdatesuc;
        public Point controllerupdatesuc_point;

        public string controllerupdatefail;
        public Point controllerupdatefail_point;

        public string controllerupdatefail2;
        public Point controllerupdatefail2_point;

        public string hmdupdate;
        public Point hmdupdate_point;

        public string hmdnotupdate;
        public Point hmdnotupdate_point;

        public string hmdupdatesuc;
        public Point hmdupdatesuc_point;

        public string hmdupdatefail;
        public Point hmdupdatefail_point;

        public string hmdupdatefail2;
        public Point hmdupdatefail2_point;


        public string basestationupdate;
        public Point basestationupdate_point;

        public string basestationnotupdate;
        public Point basestationnotupdate_point;

        public string basestationupdatesuc;
        public Point basestationupdatesuc_point;

        public string basestationupdatefail;
        public Point basestationupdatefail_point;

        public string basestationupdatefail2;
        public Point basestationupdatefail2_point;

        public string updatesuccess;
        public Point updatesuccess_point;

        public string updatefail;
        public Point updatefail_point;

        public string recover_model;
        public Point recover_model_point;

        public string detail;
        public Point detail_point;

        /// <summary>
        /// From here on, images come as Bitmap, Point and Size triples; Bitmap is a reference type
        /// left null until set, while Point and Size are structs whose unset value is zero, so an
        /// unassigned image has a 0 by 0 size at the origin.
        /// </summary>
        public Bitmap init_title_bmp;
        public Point init_title_point;
        public Size init_title_size;

        /// <summary>
        /// The bitmap is spelled plese_con_titile_bmp while its Point and Size use title, so a
        /// search on one stem misses the other.
        /// </summary>
        public Bitmap plese_con_titile_bmp;
        public Point plese_con_title_point;
        public Size plese_con_title_size;

        public Bitmap check_title_bmp;
        public Point check_title_point;
        public Size check_title_size;

        public Bitmap update_title_bmp;
        public Point update_title_point;
        public Size update_title_size;


        public Bitmap controller_fail_title_bmp;
        public Point controller_fail_title_point;
        public Size controller_fail_title_size;

        public Bitmap controller_suc_title_bmp;
        public Point controller_suc_title_point;
        public Size controller_suc_title_size;

        /// <summary>
        /// The bitmap uses the same titile spelling as plese_con, and the basestation and hmd check
        /// bitmaps below do too, while their Point and Size use title.
        /// </summary>
        public Bitmap controller_check_titile_bmp;
        public Point controller_check_title_point;
        public Size controller_check_title_size;

        public Bitmap controller_con_title_bmp;
        public Point controller_con_title_point;
        public Size controller_con_title_size;

        public Bitmap updata_suc_title_bmp;
        public Point updata_suc_title_point;
        public Size updata_suc_title_size;


        public Bitmap basestation_fail_title_bmp;
        public Point basestation_fail_title_point;
        public Size basestation_fail_title_size;

        public Bitmap basestation_suc_title_bmp;
        public Point basestation_suc_title_point;
        public Size basestation_suc_title_size;

        public Bitmap basestation_check_titile_bmp;
        public Point basestation_check_title_point;
        public Size basestation_check_title_size;

        public Bitmap basestation_con_title_bmp;
        public Point basestation_con_title_point;
        public Size basestation_con_title_size;


        public Bitmap hmd_fail_title_bmp;
        public Point hmd_fail_title_point;
        public Size hmd_fail_title_size;

        public Bitmap hmd_suc_title_bmp;
        public Point hmd_suc_title_point;
        public Size hmd_suc_title_size;



        public Bitmap hmd_check_titile_bmp;
        public Point hmd_check_title_point;
        public Size hmd_check_title_size;

        public Bitmap hmd_con_title_bmp;
        public Point hmd_con_title_point;
        public Size hmd_con_title_size;



        public Bitmap recover_title_bmp;
        public Point recover_title_point;
        public Size recover_title_size;

        public Bitmap recover_select_title_bmp;
        public Point recover_select_title_point;
        public Size recover_select_title_size;

        public Bitmap recovering_title_bmp;
        public Point recovering_title_point;
        public Size recovering_title_size;

        public Bitmap recovertoupdate_title_bmp;
        public Point recovertoupdate_title_point;
        public Size recovertoupdate_title_size;



        /// <summary>
        /// Buttons carry two Bitmaps, a plain one and one named with _down, but only one Point and
        /// one Size, so both images are placed in the same rectangle.
        /// </summary>
        public Bitmap init_btn_bmp;
        public Bitmap init_btn_down_bmp;
        public Point init_btn_point;
        public Size init_btn_size;

        
        public Bitmap update_finish_btn_bmp;
        public Bitmap update_finish_btn_down_bmp;
        public Point update_finish_btn_point;
        public Size update_finish_btn_size;

 
        public Bitmap update_start_btn_bmp;
        public Bitmap update_start_btn_down_bmp;
        public Point update_start_btn_point;
        public Size update_start_btn_size;
 
 
        public Bitmap exit_btn_bmp;
        public Bitmap exit_btn_down_bmp;
        public Point exit_btn_point;
        public Size exit_btn_size;


        public Bitmap recover_btn_bmp;
        public Bitmap recover_btn_down_bmp;
        public Point recover_btn_point;
        public Size recover_btn_size;


        public Bitmap  sure_btn_bmp;
        public Bitmap sure_btn_down_bmp;
        public Point sure_btn_point;
        public Size sure_btn_size;


        /// <summary>
        /// Status images use the plain triple with no _down variant, one Bitmap per state.
        /// </summary>
        public Bitmap not_connected_bmp;
        public Point not_connected_point;
        public Size not_connected_size;

        public Bitmap checking_bmp;
        public Point checking_point;
        public Size checking_size;

        public Bitmap finishing_bmp;
        public Point finishing_point;
        public Size finishing_size;

        public Bitmap connecting_bmp;
        public Point connecting_point;
        public Size connecting_size;

        public Bitmap recovering_bmp;
        public Point recovering_point;
        public Size recovering_size;

        public Bitmap recovertoupdating_bmp;
        public Point recovertoupdating_point;
        public Size recovertoupdating_size;

        public Bitmap updating_bmp;
        public Point updating_point;
        public Size updating_size;

        public Bitmap checksoon_bmp;
        public Point checksoon_point;
        public Size checksoon_size;




        /// <summary>
        /// Unlike the buttons above, these three _btn entries hold a single Bitmap each, with no
        /// _down image.
        /// </summary>
        public Bitmap basestation_btn_bmp;
        public Point basestation_btn_point;
        public Size basestation_btn_size;

        public Bitmap controller_btn_bmp;
        public Point controller_btn_point;
        public Size controller_btn_size;

        public Bitmap hmd_btn_bmp;
        public Point hmd_btn_point;
        public Size hmd_btn_size;


        public Bitmap init_warn_bmp;
        public Point init_warn_point;
        public Size init_warn_size;

        public Bitmap update_warn_bmp;
        public Point update_warn_point;
        public Size update_warn_size;

        public Bitmap updating_warn_bmp;
        public Point updating_warn_point;
        public Size updating_warn_size;

        public Bitmap updatefinish_warn_bmp;
        public Point updatefinish_warn_point;
        public Size updatefinish_warn_size;

        public Bitmap soft_warn_bmp;
        public Point soft_warn_point;
        public Size soft_warn_size;

        public Bitmap recover_warn_bmp;
        public Point recover_warn_point;
        public Size recover_warn_size;



        public Bitmap usb_dis_bmp;
        public Point usb_dis_point;
        public Size usb_dis_size;

        public Bitmap usb_con_bmp;
        public Point usb_con_point;
        public Size usb_con_size;

        /// <summary>
        /// The guid images follow the same triple, one each for basestation, controller and hmd,
        /// matching the three device groups of message strings.
        /// </summary>
        public Bitmap recover_basestation_guid_bmp;
        public Point recover_basestation_guid_point;
        public Size recover_basestation_guid_size;

        public Bitmap recover_controller_guid_bmp;
        public Point recover_controller_guid_point;
        public Size recover_controller_guid_size;

        public Bitmap recover_hmd_guid_bmp;
        public Point recover_hmd_guid_point;
        public Size recover_hmd_guid_size;


        /// <summary>
        /// Marked virtual so a derived class can override it; on a plain Language instance the body
        /// is empty, so calling it leaves every field exactly as it was.
        /// </summary>
        public virtual void GetConfig()
        { }
    }
}
