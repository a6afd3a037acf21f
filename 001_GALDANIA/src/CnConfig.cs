/*
 * Supplies the Chinese screen layout. It fills fields inherited from Language with text strings
 * and their anchor points, and with bitmaps loaded from disk together with their points and sizes.
 * The constructor only stores the resource folder and loads nothing, so a caller must construct
 * the object and then call GetConfig before reading any field. GetConfig opens every image eagerly
 * through new Bitmap, which throws when a file can't be loaded, so one bad file stops the method
 * part-way and leaves every later field unassigned. Positions are pixel coordinates in the 1000 by
 * 600 area that the recovery guide images fill from (0, 0).
 */
using System.Drawing;


namespace GALDANIA
{
    /// <summary>
    /// Declares no fields of its own; everything GetConfig assigns, including resPath, belongs to
    /// the Language base.
    /// </summary>
    class CnConfig : Language
    {
        public CnConfig(string path)
        {
            // GetConfig appends file names to this path without adding a separator, so it must end
            // in one: "res/cn/" gives "res/cn/init_title_bmp.png", while "res/cn" would give
            // "res/cninit_title_bmp.png".
            resPath = path;
        }

        public override void GetConfig()
        {         
            // Text entries carry only a point and no size, so each x is set by hand for its
            // string. VersionLabelText and nowVersionLabelText share (305, 345), and the two notes
            // labels share (305, 385).
            VersionLabelText = "版本号：";
            VersionLabelText_point = new Point(305, 345);

            versionNotesText = "版本内容：";
            versionNotesText_point = new Point(305, 385);

            nowVersionLabelText = "当前版本号：";
            nowVersionLabelText_point = new Point(305, 345);

            // The new-version label sits on the same row as the current one, 260 pixels to its
            // right.
            newVersionLabelText = "更新版本号：";
            newVersionLabelText_point = new Point(565, 345);

            newversionNotesText = "更新内容：";
            newversionNotesText_point = new Point(305, 385);

            // All device status messages share row y 285, and x shrinks as the string grows. This
            // short message starts at 335, while the longest recovery-mode failure text starts at
            // 130.
            controllerupdate = "您的交互手柄固件需要更新";
            controllerupdate_point = new Point(335, 285);

            controllernotupdate = "您的交互手柄固件已为最新版本，无需更新";
            controllernotupdate_point = new Point(265, 285);

            controllerupdatesuc = "恭喜！您的交互手柄固件已更新为最新版本";
            controllerupdatesuc_point = new Point(250, 285);

            // Each device has two failure texts. The first directs the user to recovery mode and
            // the second to customer service, and both use row 285 with x chosen for their own
            // length.
            controllerupdatefail = "抱歉！您的交互手柄固件更新失败，请进入恢复模式进行固件更新";
            controllerupdatefail_point = new Point(140, 285);

            controllerupdatefail2 = "抱歉！您的交互手柄固件更新失败，请联系客服";
            controllerupdatefail2_point = new Point(250, 285);

            hmdupdate = "您的头盔定位器固件需要更新";
            hmdupdate_point = new Point(325, 285);

            hmdnotupdate = "您的头盔定位器固件已为最新版本，无需更新";
            hmdnotupdate_point = new Point(255, 285);
            
            hmdupdatesuc = "恭喜！您的头盔定位器固件已更新为最新版本";
            hmdupdatesuc_point = new Point(260, 285);

            hmdupdatefail = "抱歉！您的头盔定位器固件更新失败，请进入恢复模式进行固件更新";
            hmdupdatefail_point = new Point(130, 285);

            hmdupdatefail2 = "抱歉！您的头盔定位器固件更新失败，请联系客服";
            hmdupdatefail2_point = new Point(240, 285);

            basestationupdate = "您的定位基站固件需要更新";
            basestationupdate_point = new Point(335, 285);

            basestationnotupdate = "您的定位基站固件已为最新版本，无需更新";
            basestationnotupdate_point = new Point(265, 285);

            basestationupdatesuc = "恭喜！您的定位基站固件已更新为最新版本";
            basestationupdatesuc_point = new Point(260, 285);

            basestationupdatefail = "抱歉！您的定位基站固件更新失败，请进入恢复模式进行固件更新";
            basestationupdatefail_point = new Point(140, 285);

            basestationupdatefail2 = "抱歉！您的定位基站固件更新失败，请联系客服";
            basestationupdatefail2_point = new Point(250, 285);

            // The recovery-mode label sits low on the right at (780, 530), near the USB icon row
            // at y 520.
            recover_model = "恢复模式";
            recover_model_point = new Point(780, 530);

            detail = "查看详细";
            detail_point = new Point(400, 390);


            // Title images share the top edge y 162 and height 45. Their x is about (1000 − width)
            // / 2, which centres them across the 1000-pixel width: (1000 − 572) / 2 = 214 here. A
            // Bitmap built from a file keeps that file locked while the object lives.
            init_title_bmp = new Bitmap(resPath + "init_title_bmp.png");
            init_title_point = new Point(214, 162);
            init_title_size = new Size(572, 45);

            // The bitmap field is spelled "titile" while its point and size fields use "title".
            // The same split recurs in the three check titles below, so a search for one spelling
            // misses the other.
            plese_con_titile_bmp = new Bitmap(resPath + "plese_con_titile_bmp.png");
            plese_con_title_point = new Point(165, 162);
            plese_con_title_size = new Size(669, 45);

            check_title_bmp = new Bitmap(resPath + "check_title_bmp.png");
            check_title_point = new Point(286, 162);
            check_title_size = new Size(428, 45);

            hmd_con_title_bmp = new Bitmap(resPath + "hmd_con_title_bmp.png");
            hmd_con_title_point = new Point(310, 162);
            hmd_con_title_size = new Size(379, 45);

            controller_con_title_bmp = new Bitmap(resPath + "controller_con_title_bmp.png");
            controller_con_title_point = new Point(334, 162);
            controller_con_title_size = new Size(332, 45);

            basestation_con_title_bmp = new Bitmap(resPath + "basestation_con_title_bmp.png");
            basestation_con_title_point = new Point(334, 162);
            basestation_con_title_size = new Size(332, 45);

            // With width 429, (1000 − 429) / 2 = 285.5, stored here as 285. Other 429-wide titles
            // further down use 286, so the half pixel is rounded either way.
            controller_check_titile_bmp = new Bitmap(resPath + "controller_check_titile_bmp.png");
            controller_check_title_point = new Point(285, 162);
            controller_check_title_size = new Size(429, 45);

            basestation_check_titile_bmp = new Bitmap(resPath + "basestation_check_titile_bmp.png");
            basestation_check_title_point = new Point(285, 162);
            basestation_check_title_size = new Size(429, 45);

            hmd_check_titile_bmp = new Bitmap(resPath + "hmd_check_titile_bmp.png");
            hmd_check_title_point = new Point(262, 162);
            hmd_check_title_size = new Size(476, 45);


            hmd_fail_title_bmp = new Bitmap(resPath + "hmd_fail_title_bmp.png");
            hmd_fail_title_point = new Point(286, 162);
            hmd_fail_title_size = new Size(428, 45);

            controller_fail_title_bmp = new Bitmap(resPath + "controller_fail_title_bmp.png");
            controller_fail_title_point = new Point(309, 162);
            controller_fail_title_size = new Size(381, 45);

            basestation_fail_title_bmp = new Bitmap(resPath + "basestation_fail_title_bmp.png");
            basestation_fail_title_point = new Point(309, 162);
            basestation_fail_title_size = new Size(381, 45);


            hmd_suc_title_bmp = new Bitmap(resPath + "hmd_suc_title_bmp.png");
            hmd_suc_title_point = new Point(262, 162);
            hmd_suc_title_size = new Size(476, 45);

            controller_suc_title_bmp = new Bitmap(resPath + "controller_suc_title_bmp.png");
            controller_suc_title_point = new Point(286, 162);
            controller_suc_title_size = new Size(429, 45);

            basestation_suc_title_bmp = new Bitmap(resPath + "basestation_suc_title_bmp.png");
            basestation_suc_title_point = new Point(286, 162);
            basestation_suc_title_size = new Size(429, 45);


            update_title_bmp = new Bitmap(resPath + "update_title_bmp.png");
            update_title_point = new Point(286, 162);
            update_title_size = new Size(428, 45);

            updata_suc_title_bmp = new Bitmap(resPath + "updata_suc_title_bmp.png");
            updata_suc_title_point = new Point(262, 162);
            updata_suc_title_size = new Size(476, 45);


            recover_title_bmp = new Bitmap(resPath + "recover_title_bmp.png");
            recover_title_point = new Point(358, 162);
            recover_title_size = new Size(283, 45);

            recover_select_title_bmp = new Bitmap(resPath + "recover_select_title_bmp.png");
            recover_select_title_point = new Point(262, 162);
            recover_select_title_size = new Size(476, 45);

            recovering_title_bmp = new Bitmap(resPath + "recovering_title_bmp.png");
            recovering_title_point = new Point(286, 162);
            recovering_title_size = new Size(428, 45);

            recovertoupdate_title_bmp = new Bitmap(resPath + "recovertoupdate_title_bmp.png");
            recovertoupdate_title_point = new Point(286, 162);
            recovertoupdate_title_size = new Size(428, 45);

            // From here down to checksoon, the status icons all use the 138 by 138 square at (431,
            // 328), which is centred because (1000 − 138) / 2 = 431. Since they cover one
            // rectangle, any two drawn together overlap.
            not_connected_bmp = new Bitmap(resPath + "not_connected_bmp.png");
            not_connected_point = new Point(431, 328);
            not_connected_size = new Size(138, 138);

            // The .gif files go through the same Bitmap constructor as the .png files, and GDI+
            // takes the format from the file content, not from the extension.
            checking_bmp = new Bitmap(resPath + "checking_bmp.gif");
            checking_point = new Point(431, 328);
            checking_size = new Size(138, 138);

            recovering_bmp = new Bitmap(resPath + "recovering_bmp.gif");
            recovering_point = new Point(431, 328);
            recovering_size = new Size(138, 138);

            recovertoupdating_bmp = new Bitmap(resPath + "recovertoupdating_bmp.gif");
            recovertoupdating_point = new Point(431, 328);
            recovertoupdating_size = new Size(138, 138);

            connecting_bmp = new Bitmap(resPath + "connecting_bmp.gif");
            connecting_point = new Point(431, 328);
            connecting_size = new Size(138, 138);

            finishing_bmp = new Bitmap(resPath + "finishing_bmp.gif");
            finishing_point = new Point(431, 328);
            finishing_size = new Size(138, 138);

            updating_bmp = new Bitmap(resPath + "updating_bmp.gif");
            updating_point = new Point(431, 328);
            updating_size = new Size(138, 138);

            checksoon_bmp = new Bitmap(resPath + "checksoon_bmp.png");
            checksoon_point = new Point(431, 328);
            checksoon_size = new Size(138, 138);

            // The three device buttons form one row at y 330, each 229 pixels apart (202, 431,
            // 660). The controller takes the centre slot, the same x the status icons use.
            basestation_btn_bmp = new Bitmap(resPath + "basestation_btn_bmp.png");
            basestation_btn_point = new Point(202, 330);
            basestation_btn_size = new Size(138, 138);

            controller_btn_bmp = new Bitmap(resPath + "controller_btn_bmp.png");
            controller_btn_point = new Point(431, 330);
            controller_btn_size = new Size(138, 138);

            hmd_btn_bmp = new Bitmap(resPath + "hmd_btn_bmp.png");
            hmd_btn_point = new Point(660, 330);
            hmd_btn_size = new Size(138, 138);


            // Warning images sit between the title row and the button row and are sized one by
            // one. soft_warn is the largest, 790 by 230, and starts higher, at y 120.
            init_warn_bmp = new Bitmap(resPath + "init_warn_bmp.png");
            init_warn_point = new Point(260, 272);
            init_warn_size = new Size(480, 140);

            update_warn_bmp = new Bitmap(resPath + "update_warn_bmp.png");
            update_warn_point = new Point(349, 250);
            update_warn_size = new Size(271, 24);


            updating_warn_bmp = new Bitmap(resPath + "updating_warn_bmp.png");
            updating_warn_point = new Point(351, 250);
            updating_warn_size = new Size(297, 24);

            updatefinish_warn_bmp = new Bitmap(resPath + "updatefinish_warn_bmp.png");
            updatefinish_warn_point = new Point(309, 250);
            updatefinish_warn_size = new Size(382, 24);

            soft_warn_bmp = new Bitmap(resPath + "soft_warn_bmp.png");
            soft_warn_point = new Point(105, 120);
            soft_warn_size = new Size(790, 230);

            recover_warn_bmp = new Bitmap(resPath + "recover_warn_bmp.png");
            recover_warn_point = new Point(265, 272);
            recover_warn_size = new Size(470, 136);

            // Each button has a normal image and a down image at a single point and size. All six
            // buttons share (369, 421) at 262 by 78, centred because (1000 − 262) / 2 = 369.
            init_btn_bmp = new Bitmap(resPath + "init_btn_bmp.png");
            init_btn_down_bmp = new Bitmap(resPath + "init_btn_down_bmp.png");
            init_btn_point = new Point(369, 421);
            init_btn_size = new Size(262, 78);

            update_finish_btn_bmp = new Bitmap(resPath + "update_finish_btn_bmp.png");
            update_finish_btn_down_bmp = new Bitmap(resPath + "update_finish_btn_down_bmp.png");
            update_finish_btn_point = new Point(369, 421);
            update_finish_btn_size = new Size(262, 78);

            update_start_btn_bmp = new Bitmap(resPath + "update_start_btn_bmp.png");
            update_start_btn_down_bmp = new Bitmap(resPath + "update_start_btn_down_bmp.png");
            update_start_btn_point = new Point(369, 421);
            update_start_btn_size = new Size(262, 78);

            exit_btn_bmp = new Bitmap(resPath + "exit_btn_bmp.png");
            exit_btn_down_bmp = new Bitmap(resPath + "exit_btn_down_bmp.png");
            exit_btn_point = new Point(369, 421);
            exit_btn_size = new Size(262, 78);

            recover_btn_bmp = new Bitmap(resPath + "recover_btn_bmp.png");
            recover_btn_down_bmp = new Bitmap(resPath + "recover_btn_down_bmp.png");
            recover_btn_point = new Point(369, 421);
            recover_btn_size = new Size(262, 78);

            sure_btn_bmp = new Bitmap(resPath + "sure_btn_bmp.png");
            sure_btn_down_bmp = new Bitmap(resPath + "sure_btn_down_bmp.png");
            sure_btn_point = new Point(369, 421);
            sure_btn_size = new Size(262, 78);

            // The disconnected and connected USB images occupy the same 45 by 45 spot at (478,
            // 520), so each covers the other if both are drawn.
            usb_dis_bmp = new Bitmap(resPath + "usb_dis_bmp.png");
            usb_dis_point = new Point(478, 520);
            usb_dis_size = new Size(45, 45);

            usb_con_bmp = new Bitmap(resPath + "usb_con_bmp.png");
            usb_con_point = new Point(478, 520);
            usb_con_size = new Size(45, 45);

            // The three recovery guide animations cover the whole 1000 by 600 area from the
            // origin, so they lie over every other position set in this method.
            recover_basestation_guid_bmp = new Bitmap(resPath + "recover_basestation_guid_bmp.gif");
            recover_basestation_guid_point = new Point(0, 0);
            recover_basestation_guid_size = new Size(1000,600);

            recover_controller_guid_bmp = new Bitmap(resPath + "recover_controller_guid_bmp.gif");
            recover_controller_guid_point = new Point(0, 0);
            recover_controller_guid_size = new Size(1000, 600);

            recover_hmd_guid_bmp = new Bitmap(resPath + "recover_hmd_guid_bmp.gif");
            recover_hmd_guid_point = new Point(0, 0);
            recover_hmd_guid_size = new Size(1000, 600);
        }
    }
}
