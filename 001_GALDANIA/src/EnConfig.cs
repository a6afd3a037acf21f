/*
 * Supplies the English screen layout. It assigns the same Language fields as CnConfig, with
 * English strings and separately measured image points and sizes. As in CnConfig, the constructor
 * only stores resPath, and GetConfig must run before any field is read. Every image is opened
 * eagerly from resPath plus a fixed file name, so an unloadable file throws and stops assignment
 * part-way. Images that carry no text reuse the Chinese positions, while title, warning and
 * message positions are reworked for the English widths.
 */
using System;
using System.Drawing;

namespace GALDANIA
{
    class EnConfig : Language
    {
        public EnConfig(string path)
        {
            // GetConfig concatenates this path directly with file names, so it needs a trailing
            // separator: "res/en/" plus "init_title_bmp.png" becomes "res/en/init_title_bmp.png".
            resPath = path;
        }

        public override void GetConfig()
        {
            // The labels keep the Chinese points although the English strings differ in length.
            // Both version-number labels start at (305, 345), and the notes labels start at (305,
            // 385).
            VersionLabelText = "Version number：";
            VersionLabelText_point = new Point(305, 345);

            versionNotesText = "Release content：";
            versionNotesText_point = new Point(305, 385);

            nowVersionLabelText = "Current version：";
            nowVersionLabelText_point = new Point(305, 345);

            newVersionLabelText = "Update version：";
            newVersionLabelText_point = new Point(565, 345);


            newversionNotesText = "Update content：";
            newversionNotesText_point = new Point(305, 385);

            // Status messages stay on row 285 with x picked per string because no size is stored.
            // The short "needs an update" lines start between 305 and 335, and the longer
            // "Congrats!" lines between 200 and 230.
            controllerupdate = "Controller needs an update";
            controllerupdate_point = new Point(335, 285);

            controllernotupdate = "Controller firmware is up to date";
            controllernotupdate_point = new Point(285, 285);

            controllerupdatesuc = "Congrats! Controller firmware is up to date";
            controllerupdatesuc_point = new Point(230, 285);

            // These failure texts break into two lines with \n. The leading spaces move the
            // shorter first line right so that it sits over the longer second line.
            controllerupdatefail = "     Sorry! Controller firmware update failed,\n please start recovery mode to update firmware";
            controllerupdatefail_point = new Point(210, 285);

            // The customer-service variant has a much longer second line, so x drops to 100 (90
            // for the headset) and the first line gets more leading spaces to stay over it.
            controllerupdatefail2 = "                 Sorry! Controller firmware update failed,\n please contact customer service team via support@vendor.example";
            controllerupdatefail2_point = new Point(100, 285);

            hmdupdate = "Headset marker needs an update";
            hmdupdate_point = new Point(305, 285);

            hmdnotupdate = "Headset marker firmware is up to date";
            hmdnotupdate_point = new Point(255, 285);

            

            hmdupdatesuc = "Congrats! Headset marker firmware is up to date";
            hmdupdatesuc_point = new Point(200, 285);

            hmdupdatefail = "  Sorry! Headset marker firmware update failed,\n please start recovery mode to update firmware";
            hmdupdatefail_point = new Point(210, 285);

            hmdupdatefail2 = "              Sorry! Headset marker firmware update failed,\n please contact customer service team via support@vendor.example";
            hmdupdatefail2_point = new Point(90, 285);


            basestationupdate = "Base station needs an update";
            basestationupdate_point = new Point(335, 285);

            basestationnotupdate = "Base station firmware is up to date";
            basestationnotupdate_point = new Point(265, 285);

            basestationupdatesuc = "Congrats! Base station firmware is up to date";
            basestationupdatesuc_point = new Point(230, 285);

            basestationupdatefail = "   Sorry! Base station firmware update failed,\n please start recovery mode to update firmware";
            basestationupdatefail_point = new Point(230, 285);

            basestationupdatefail2 = "                Sorry! Base station firmware update failed,\n please contact customer service team via support@vendor.example";
            basestationupdatefail2_point = new Point(100, 285);


            recover_model = "Recovery mode";
            recover_model_point = new Point(780, 530);

            // The Detail label is placed at x 480, against 400 in CnConfig; its y of 390 is
            // unchanged.
            detail = "Detail";
            detail_point = new Point(480, 390);


            // English title images are 29 to 36 pixels tall, against 45 in CnConfig, but keep the
            // top edge at y 162. Their x again follows (1000 − width) / 2, for example (1000 −
            // 801) / 2 = 99.5, stored as 100.
            init_title_bmp = new Bitmap(resPath + "init_title_bmp.png");
            init_title_point = new Point(100, 162);
            init_title_size = new Size(801, 34);

            plese_con_titile_bmp = new Bitmap(resPath + "plese_con_titile_bmp.png");
            plese_con_title_point = new Point(86, 162);
            plese_con_title_size = new Size(827, 34);

            check_title_bmp = new Bitmap(resPath + "check_title_bmp.png");
            check_title_point = new Point(228, 162);
            check_title_size = new Size(544, 34);

            hmd_con_title_bmp = new Bitmap(resPath + "hmd_con_title_bmp.png");
            hmd_con_title_point = new Point(257, 162);
            hmd_con_title_size = new Size(485, 29);

            controller_con_title_bmp = new Bitmap(resPath + "controller_con_title_bmp.png");
            controller_con_title_point = new Point(312, 162);
            controller_con_title_size = new Size(376, 29);

            basestation_con_title_bmp = new Bitmap(resPath + "basestation_con_title_bmp.png");
            basestation_con_title_point = new Point(288, 162);
            basestation_con_title_size = new Size(423, 29);

            // The headset check title is assigned before the controller and base station ones,
            // unlike in CnConfig. The order doesn't matter, because each line writes a separate
            // field and reads none of the others.
            hmd_check_titile_bmp = new Bitmap(resPath + "hmd_check_titile_bmp.png");
            hmd_check_title_point = new Point(190, 162);
            hmd_check_title_size = new Size(620, 29);

            controller_check_titile_bmp = new Bitmap(resPath + "controller_check_titile_bmp.png");
            controller_check_title_point = new Point(245, 162);
            controller_check_title_size = new Size(510, 29);

            basestation_check_titile_bmp = new Bitmap(resPath + "basestation_check_titile_bmp.png");
            basestation_check_title_point = new Point(221, 162);
            basestation_check_title_size = new Size(557, 29);

            hmd_fail_title_bmp = new Bitmap(resPath + "hmd_fail_title_bmp.png");
            hmd_fail_title_point = new Point(233, 162);
            hmd_fail_title_size = new Size(533, 34);

            controller_fail_title_bmp = new Bitmap(resPath + "controller_fail_title_bmp.png");
            controller_fail_title_point = new Point(288, 162);
            controller_fail_title_size = new Size(424, 34);

            basestation_fail_title_bmp = new Bitmap(resPath + "basestation_fail_title_bmp.png");
            basestation_fail_title_point = new Point(264, 162);
            basestation_fail_title_size = new Size(471, 34);

            hmd_suc_title_bmp = new Bitmap(resPath + "hmd_suc_title_bmp.png");
            hmd_suc_title_point = new Point(213, 162);
            hmd_suc_title_size = new Size(574, 34);

            controller_suc_title_bmp = new Bitmap(resPath + "controller_suc_title_bmp.png");
            controller_suc_title_point = new Point(267, 162);
            controller_suc_title_size = new Size(465, 34);

            basestation_suc_title_bmp = new Bitmap(resPath + "basestation_suc_title_bmp.png");
            basestation_suc_title_point = new Point(244, 162);
            basestation_suc_title_size = new Size(512, 34);

            update_title_bmp = new Bitmap(resPath + "update_title_bmp.png");
            update_title_point = new Point(231, 162);
            update_title_size = new Size(538, 36);

            // This is the widest title, at 828 pixels, which leaves 86 pixels on each side;
            // plese_con_titile at 827 wide shares x 86.
            updata_suc_title_bmp = new Bitmap(resPath + "updata_suc_title_bmp.png");
            updata_suc_title_point = new Point(86, 162);
            updata_suc_title_size = new Size(828, 34);

            recover_title_bmp = new Bitmap(resPath + "recover_title_bmp.png");
            recover_title_point = new Point(310, 162);
            recover_title_size = new Size(379, 34);

            recover_select_title_bmp = new Bitmap(resPath + "recover_select_title_bmp.png");
            recover_select_title_point = new Point(170, 162);
            recover_select_title_size = new Size(660, 29);

            recovering_title_bmp = new Bitmap(resPath + "recovering_title_bmp.png");
            recovering_title_point = new Point(213, 162);
            recovering_title_size = new Size(573, 34);

            recovertoupdate_title_bmp = new Bitmap(resPath + "recovertoupdate_title_bmp.png");
            recovertoupdate_title_point = new Point(236, 162);
            recovertoupdate_title_size = new Size(527, 36);



            // From here through hmd_btn, the images keep CnConfig's points and sizes exactly. Only
            // the file differs, since it is read from this instance's resPath.
            not_connected_bmp = new Bitmap(resPath + "not_connected_bmp.png");
            not_connected_point = new Point(431, 328);
            not_connected_size = new Size(138, 138);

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

            basestation_btn_bmp = new Bitmap(resPath + "basestation_btn_bmp.png");
            basestation_btn_point = new Point(202, 330);
            basestation_btn_size = new Size(138, 138);

            controller_btn_bmp = new Bitmap(resPath + "controller_btn_bmp.png");
            controller_btn_point = new Point(431, 330);
            controller_btn_size = new Size(138, 138);

            hmd_btn_bmp = new Bitmap(resPath + "hmd_btn_bmp.png");
            hmd_btn_point = new Point(660, 330);
            hmd_btn_size = new Size(138, 138);


            // Some warnings widen for English. init_warn and recover_warn both become 770 by 140
            // at x 115, because (1000 − 770) / 2 = 115, where CnConfig uses widths of 480 and 470.
            init_warn_bmp = new Bitmap(resPath + "init_warn_bmp.png");
            init_warn_point = new Point(115, 272);
            init_warn_size = new Size(770, 140);

            update_warn_bmp = new Bitmap(resPath + "update_warn_bmp.png");
            update_warn_point = new Point(209, 250);
            update_warn_size = new Size(582, 24);


            updating_warn_bmp = new Bitmap(resPath + "updating_warn_bmp.png");
            updating_warn_point = new Point(313, 250);
            updating_warn_size = new Size(373, 24);

            updatefinish_warn_bmp = new Bitmap(resPath + "updatefinish_warn_bmp.png");
            updatefinish_warn_point = new Point(161, 250);
            updatefinish_warn_size = new Size(678, 26);

            // soft_warn keeps the same 790 by 230 box at (105, 120) as in CnConfig.
            soft_warn_bmp = new Bitmap(resPath + "soft_warn_bmp.png");
            soft_warn_point = new Point(105, 120);
            soft_warn_size = new Size(790, 230);

            recover_warn_bmp = new Bitmap(resPath + "recover_warn_bmp.png");
            recover_warn_point = new Point(115, 272);
            recover_warn_size = new Size(770, 140);

            // All six buttons again share (369, 421) at 262 by 78, each with a normal image and a
            // down image.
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

            // The two USB state images share the 45 by 45 spot at (478, 520), the same as in
            // CnConfig.
            usb_dis_bmp = new Bitmap(resPath + "usb_dis_bmp.png");
            usb_dis_point = new Point(478, 520);
            usb_dis_size = new Size(45, 45);

            usb_con_bmp = new Bitmap(resPath + "usb_con_bmp.png");
            usb_con_point = new Point(478, 520);
            usb_con_size = new Size(45, 45);

            // The recovery guide animations fill the whole 1000 by 600 area starting at (0, 0).
            recover_basestation_guid_bmp = new Bitmap(resPath + "recover_basestation_guid_bmp.gif");
            recover_basestation_guid_point = new Point(0, 0);
            recover_basestation_guid_size = new Size(1000, 600);

            recover_controller_guid_bmp = new Bitmap(resPath + "recover_controller_guid_bmp.gif");
            recover_controller_guid_point = new Point(0, 0);
            recover_controller_guid_size = new Size(1000, 600);

            recover_hmd_guid_bmp = new Bitmap(resPath + "recover_hmd_guid_bmp.gif");
            recover_hmd_guid_point = new Point(0, 0);
            recover_hmd_guid_size = new Size(1000, 600);
        }
    }
}
