/*
 * Builds a scrollable list panel. After the base setup it places a content area on the left and a
 * scroll column on the right, and frames the panel with four cover strips. It then fills the
 * content area according to the panel's name: one row button per save file, skirmish map,
 * multi-grid map, system map, arcade mode or boss entry. Each row is an InterfaceButton parented
 * to storagePanel whose child panels hold the visible text columns, and each row and child names
 * this panel as its parentScrollPanel. Save rows come from strings returned by the game controller
 * and parsed on dashes and spaces; map rows come from lists on the grandparent
 * InterfaceSkirmishPanel; arcade and boss rows use fixed labels. Whenever a branch builds rows,
 * the first row built is stored in both selectedItem and selectedItemPrevious.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {

        /// <summary>
        /// Work runs in this order: base setup, then the frame and scroll parts, then list rows.
        /// Rows are passed storagePanel as their parent, so storagePanel is initialised before any
        /// branch that builds them.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName,
            Microsoft.Xna.Framework.Content.ContentManager content, GraphicsDeviceManager GraphicsDevice,
            int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename,
            InterfaceObject currentParent, InterfaceController currentController)
        {
            // base.Init is called before anything below reads pixelDimensions, screenWidth or
            // screenHeight.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename,
            currentParent, currentController);

            // ratio is the panel's height divided by its width in pixels, and stays 1 when that
            // quotient is zero. It turns a width fraction into the height fraction of the same
            // pixel size: a 400 by 200 panel gives ratio 0.5.
            float ratio = 1f;
            if (pixelDimensions.Y / pixelDimensions.X != 0)
            { ratio = pixelDimensions.Y / pixelDimensions.X; }

            arrowWidth = (pixelDimensions.Y / pixelDimensions.Y) * arrowScale;
            // arrowHeight is arrowScale times width over height, so the arrow's pixel height
            // follows the panel's shape. For a 400 by 200 panel with arrowScale 0.1 it is 2 * 0.1
            // = 0.2 of the height, which is 40 pixels.
            arrowHeight = (pixelDimensions.X / pixelDimensions.Y) * arrowScale;

            // storagePanel spans the full height and every column left of the scroll strip (width
            // 1 - arrowWidth). All list rows are appended to its interfaceObjects, and that list's
            // Count is what every row-building branch below compares against.
            storagePanel.Init("Game","storagePanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1 - arrowWidth, 1, "MM\\BlankPanel", this, currentController);
            storagePanel.fullscreen = false;
            storagePanel.objectText = "";
            storagePanel.hasText = true;
            // Frame parts copy this panel's own hasParentScrollPanel and parentScrollPanel, so
            // they point to whatever scroll panel encloses this one. The rows built later set
            // parentScrollPanel to this panel itself.
            storagePanel.hasParentScrollPanel = hasParentScrollPanel;
            storagePanel.parentScrollPanel = parentScrollPanel;
            // storagePanel is the only part built here that sets passOnAllowsRightClickThrough.
            storagePanel.passOnAllowsRightClickThrough = true;
            // Parts go into interfaceObjects in this order: storage, image storage, left, right,
            // top and bottom covers, border, up arrow, down arrow, back panel. The scroll bar goes
            // elsewhere.
            interfaceObjects.Add(storagePanel);

            // imageStoragePanel gets the same rectangle and text settings as storagePanel, but
            // without the right-click pass-through flag.
            imageStoragePanel.Init("Game", "imageStoragePanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1 - arrowWidth, 1, "MM\\BlankPanel", this, currentController);
            imageStoragePanel.fullscreen = false;
            imageStoragePanel.objectText = "";
            imageStoragePanel.hasText = true;
            imageStoragePanel.hasParentScrollPanel = hasParentScrollPanel;
            imageStoragePanel.parentScrollPanel = parentScrollPanel;
            interfaceObjects.Add(imageStoragePanel);

            // The left and right cover strips are each 0.5 * coverPanelHeightMultiplier of the
            // width. The right strip starts at 1 minus that width, so it ends flush with the right
            // edge.
            coverPanelL.Init("Game", "coverPanelL", content, GraphicsDevice, Sw, Sh,
                0, 0, 0.5f * coverPanelHeightMultiplier, 1, "MM\\MenuPanel3ScrollL", this, currentController);
            coverPanelL.fullscreen = false;
            coverPanelL.hasParentScrollPanel = hasParentScrollPanel;
            coverPanelL.parentScrollPanel = parentScrollPanel;
            interfaceObjects.Add(coverPanelL);

            coverPanelR.Init("Game", "coverPanelR", content, GraphicsDevice, Sw, Sh,
                1 - 0.5 * coverPanelHeightMultiplier, 0, 0.5 * coverPanelHeightMultiplier, 1, "MM\\MenuPanel3ScrollR", this, currentController);
            coverPanelR.fullscreen = false;
            coverPanelR.hasParentScrollPanel = hasParentScrollPanel;
            coverPanelR.parentScrollPanel = parentScrollPanel;
            interfaceObjects.Add(coverPanelR);

            // Top and bottom strip heights are divided by ratio so they are as thick in pixels as
            // the side strips. With a 400 by 200 panel (ratio 0.5) and multiplier 0.1, the sides
            // are 0.05 * 400 = 20 pixels and the top is 0.1 of 200 = 20 pixels.
            coverPanelT.Init("Game", "coverPanelT", content, GraphicsDevice, Sw, Sh,
                0, 0, 1, 0.5f / ratio * coverPanelHeightMultiplier, "MM\\MenuPanel3ScrollT", this, currentController);
            coverPanelT.fullscreen = false;
            coverPanelT.hasParentScrollPanel = hasParentScrollPanel;
            coverPanelT.parentScrollPanel = parentScrollPanel;
            interfaceObjects.Add(coverPanelT);

            // The bottom strip starts at 1 minus its own height, so it ends at the bottom edge.
            coverPanelB.Init("Game", "coverPanelB", content, GraphicsDevice, Sw, Sh,
                0, 1 - 0.5f / ratio * coverPanelHeightMultiplier, 1, 0.5f / ratio * coverPanelHeightMultiplier, "MM\\MenuPanel3ScrollB", this, currentController);
            coverPanelB.fullscreen = false;
            coverPanelB.hasParentScrollPanel = hasParentScrollPanel;
            coverPanelB.parentScrollPanel = parentScrollPanel;
            interfaceObjects.Add(coverPanelB);


            // borderPanel fills the whole scroll column, from x = 1 - arrowWidth to the right edge
            // and over the full height. It, both arrows and the scroll bar take scrollBarAlpha;
            // the back track and the covers keep their own alpha.
            borderPanel.Init("Game", "borderPanel", content, GraphicsDevice, Sw, Sh, 1 - arrowWidth, 0, arrowWidth, 1, "MM\\MenuPanel3Dark", this, currentController);
            borderPanel.fullscreen = false;
            borderPanel.alpha = scrollBarAlpha;
            borderPanel.hasParentScrollPanel = hasParentScrollPanel;
            borderPanel.parentScrollPanel = parentScrollPanel;
            interfaceObjects.Add(borderPanel);

            // upArrow sits at the top of the scroll column and downArrow at its bottom, each
            // arrowWidth wide and arrowHeight tall. InitButton gives each arrow its second
            // texture.
            upArrow.Init("Game", "upArrow", content, GraphicsDevice, Sw, Sh, 1 - arrowWidth, 0, arrowWidth, arrowHeight, "MM\\UpArrowButtonUp", this, currentController);
            upArrow.InitButton("MM\\UpArrowButtonDown", content);
            upArrow.fullscreen = false;
            upArrow.alpha = scrollBarAlpha;
            upArrow.hasParentScrollPanel = hasParentScrollPanel;
            upArrow.parentScrollPanel = parentScrollPanel;
            interfaceObjects.Add(upArrow);

            // Starting at 1 - arrowHeight makes the down arrow's bottom edge meet the panel's
            // bottom edge.
            downArrow.Init("Game", "downArrow", content, GraphicsDevice, Sw, Sh, 1 - arrowWidth, 1 - arrowHeight, arrowWidth, arrowHeight, "MM\\DownArrowButtonUp", this, currentController);
            downArrow.InitButton("MM\\DownArrowButtonDown", content);
            downArrow.fullscreen = false;
            downArrow.alpha = scrollBarAlpha;
            downArrow.hasParentScrollPanel = hasParentScrollPanel;
            downArrow.parentScrollPanel = parentScrollPanel;
            interfaceObjects.Add(downArrow);

            // backPanel is the track between the arrows. It starts at arrowHeight and is 1 - 2 *
            // arrowHeight tall, so with arrowHeight 0.2 it covers 0.2 to 0.8 of the height.
            backPanel.Init("Game", "backPanel", content, GraphicsDevice, Sw, Sh, 1 - arrowWidth, arrowHeight, arrowWidth, 1 - arrowHeight * 2, "MM\\MenuPanel3", this, currentController);
            backPanel.fullscreen = false;
            backPanel.hasParentScrollPanel = hasParentScrollPanel;
            backPanel.parentScrollPanel = parentScrollPanel;
            interfaceObjects.Add(backPanel);


            // scrollBar is parented to backPanel, so its 0, 0, 1, 1 rectangle is relative to the
            // track rather than to this panel. It is added to backPanel's children, not to this
            // panel's list.
            scrollBar.Init("Game", "scrollBar", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\ScrollButtonUp", backPanel, currentController);
            scrollBar.InitButton("MM\\ScrollButtonDown", content);
            scrollBar.fullscreen = false;
            // The scroll bar is the only part here with releaseWhenMouseOff turned off.
            scrollBar.releaseWhenMouseOff = false;
            scrollBar.alpha = scrollBarAlpha;
            scrollBar.hasParentScrollPanel = hasParentScrollPanel;
            scrollBar.parentScrollPanel = parentScrollPanel;
            backPanel.interfaceObjects.Add(scrollBar);

            // Both save-list names share this branch; the name only decides which folder the save
            // strings are read from.
            if (name == "loadGameScrollPanel" || name == "loadCampaignScrollPanel")
            {
                scrollItemList.Clear();

                List<int> removeList = new List<int>();

                for (int i = 0; i < storagePanel.interfaceObjects.Count; i++)
                {
                }

                for (int r = removeList.Count - 1; r >= 0; r--)
                {
                    storagePanel.interfaceObjects.RemoveAt(removeList[r]);
                }

                // Five lists are read from the same folder. The loops below overwrite their
                // entries by index, so position i in every list describes save i.
                // descriptionStringList keeps the raw string, filenameList and dataTypeList take
                // parsed fields, and lists 2 and 3 take the two formatted time texts.
                List<string> descriptionStringList = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Skirmish");
                List<string> filenameList = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Skirmish");
                List<string> dataTypeList = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Skirmish");
                List<string> descriptionStringList2 = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Skirmish");
                List<string> descriptionStringList3 = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Skirmish");

                if (name == "loadCampaignScrollPanel")
                {
                    // Campaign save panels read the Campaign folder instead of Skirmish for all
                    // five lists.
                    descriptionStringList = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Campaign");
                    filenameList = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Campaign");
                    dataTypeList = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Campaign");
                    descriptionStringList2 = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Campaign");
                    descriptionStringList3 = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Campaign");
                }
                if (name == "loadCampaignSkirmishScrollPanel")
                {
                    descriptionStringList = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Campaign");
                    filenameList = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Campaign");
                    dataTypeList = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Campaign");
                    descriptionStringList2 = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Campaign");
                    descriptionStringList3 = controller.controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\Campaign");
                }

                // Lists 2 and 3 are reset to "0" before parsing, so a save string without any dash
                // keeps "0" as both time texts.
                for (int i = 0; i < descriptionStringList2.Count; i++)
                {
                    descriptionStringList2[i] = "0";
                }
                for (int i = 0; i < descriptionStringList3.Count; i++)
                {
                    descriptionStringList3[i] = "0";
                }

                // Each save string is split on dashes. Example: "alpha-map1-3 12 45" splits into
                // alpha, map1 and "3 12 45", giving filename alpha and type map1.
                for (int i = 0; i < descriptionStringList.Count; i++)
                {
                    string[] dashSplitStringArray = descriptionStringList[i].Split('-');
                    List<string> dashSplitStringList = new List<string>();
                    for (int j = 0; j < dashSplitStringArray.Length; j++)
                    {
                        dashSplitStringList.Add(dashSplitStringArray[j]);
                    }

                    // Only strings with three or more dash pieces replace the filename and type.
                    // The filename is always the first piece and the type the second-to-last, so a
                    // name holding extra dashes still shows only its first piece. With two or
                    // fewer pieces both entries keep the whole raw string.
                    if (dashSplitStringArray.Length > 2)
                    {
                        dataTypeList[i] = dashSplitStringArray[dashSplitStringArray.Length - 2];
                        filenameList[i] = dashSplitStringArray[0];
                    }

                    // The last dash piece is split on spaces and turned into two texts. For "3 12
                    // 45", firstString becomes 03:12:45: parts one character long get a leading
                    // zero, and parts are joined with colons. secondString becomes "zone 3 turn 12
                    // turn 45": the first part is labelled zone and every later part turn.
                    if (dashSplitStringArray.Length > 1)
                    {
                        string[] descriptionStringArray = dashSplitStringArray[dashSplitStringArray.Length - 1].Split(' ');
                        string firstString = "";
                        string secondString = "";
                        for (int j = 0; j < descriptionStringArray.Length; j++)
                        {
                            if (descriptionStringArray[j].Length == 1) { firstString += "0"; }
                            firstString += descriptionStringArray[j];
                            if (j < descriptionStringArray.Length - 1) { firstString += ":"; }

                            if (j == 0) { secondString += "zone "; }
                            if (j != 0) { secondString += " turn "; }
                            secondString += descriptionStringArray[j];
                        }

                        // Both formatted texts land at the same index as the save they came from,
                        // so the row loop can read them with i - 1.
                        descriptionStringList2[i] = firstString;
                        descriptionStringList3[i] = secondString;
                    }
                }

                // Rows are built only when storagePanel has fewer children than there are saves.
                // The count here does not include the extra new-save row added below.
                if (storagePanel.interfaceObjects.Count < descriptionStringList.Count)
                {
                    int j = 0;

                    // The first row is the new-save entry with objectDataID 0. It holds a blank
                    // MenuPanel3 background panel and a centred "[new save file]" label, and has
                    // no objectDataType.
                    InterfaceButton newButton = new InterfaceButton();
                    newButton.Init("Skirmish", "mapButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\WhiteBar", storagePanel, controller);
                    newButton.InitButton("MM\\WhiteBar", controller.controllerGame.Content);
                    newButton.visible = true;
                    newButton.hasParentScrollPanel = true;
                    newButton.parentScrollPanel = this;
                    newButton.objectDataID = j;
                    // Row alpha alternates by ID: odd IDs get 0.5 and even IDs 0.25, so this first
                    // row is 0.25. The down state uses alpha 1 and the light red buttonObjectColor
                    // in place of the dark red objectColor.
                    newButton.alpha = 0.5f;
                    if (j % 2 == 0) { newButton.alpha = 0.25f; }
                    newButton.objectColor = new Microsoft.Xna.Framework.Color(128, 0, 0);
                    newButton.hasSeparateDownAlpha = true;
                    newButton.downAlpha = 1f;
                    newButton.hasSeparateDownColor = true;
                    newButton.buttonObjectColor = new Microsoft.Xna.Framework.Color(255, 200, 200);

                    InterfacePanel newPanel = new InterfacePanel();
                    // This background panel is created with hasText false and empty text. Only the
                    // second child carries the new-save label.
                    newPanel.Init("Skirmish", "mapDescription", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\MenuPanel3", newButton, controller);
                    newPanel.visible = true;
                    newPanel.fontSize = 0.9f;
                    newPanel.fontType = 2;
                    newPanel.objectText = "";
                    newPanel.hasText = false;
                    newPanel.textCentered = true;
                    newPanel.textCenteredVert = true;
                    newPanel.hasParentScrollPanel = true;
                    newPanel.parentScrollPanel = this;
                    newButton.interfaceObjects.Add(newPanel);

                    newPanel = new InterfacePanel();
                    newPanel.Init("Skirmish", "mapDescription", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\MenuPanel3", newButton, controller);
                    newPanel.visible = true;
                    newPanel.fontSize = 0.9f;
                    newPanel.fontType = 2;
                    newPanel.objectText = "[new save file]";
                    newPanel.hasText = true;
                    newPanel.textCentered = true;
                    newPanel.textCenteredVert = true;
                    newPanel.hasParentScrollPanel = true;
                    newPanel.parentScrollPanel = this;
                    newButton.interfaceObjects.Add(newPanel);

                    storagePanel.interfaceObjects.Add(newButton);

                    if (j == 0) { selectedItem = newButton; selectedItemPrevious = newButton; }

                    // i runs from 1 to the save count inclusive, so each save row's objectDataID
                    // is one more than its list index, and every list read in the loop uses i - 1.
                    // With three saves the rows get IDs 1, 2 and 3 and read entries 0, 1 and 2.
                    for (int i = 1; i < descriptionStringList.Count + 1; i++)
                    {
                        newButton = new InterfaceButton();
                        newButton.Init("Skirmish", "mapButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\WhiteBar", storagePanel, controller);
                        newButton.InitButton("MM\\WhiteBar", controller.controllerGame.Content);
                        newButton.visible = true;
                        newButton.hasParentScrollPanel = true;
                        newButton.parentScrollPanel = this;
                        newButton.objectDataID = i;
                        newButton.alpha = 0.5f;
                        if (i % 2 == 0) { newButton.alpha = 0.25f; }
                        newButton.objectColor = new Microsoft.Xna.Framework.Color(128, 0, 0);
                        newButton.hasSeparateDownAlpha = true;
                        newButton.downAlpha = 1f;
                        newButton.hasSeparateDownColor = true;
                        newButton.buttonObjectColor = new Microsoft.Xna.Framework.Color(255, 200, 200);
                        // objectDataType holds the unparsed save string, not the filename shown on
                        // screen.
                        newButton.objectDataType = descriptionStringList[i - 1];

                        newPanel = new InterfacePanel();
                        // Column positions are fractions of the row width: filename from 0.05 to
                        // 0.55, time text from 0.575 to 0.725, and type from 0.75 to the right
                        // edge.
                        newPanel.Init("Skirmish", "saveFileName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.05, 0, 0.5, 1, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 0.9f;
                        newPanel.fontType = 2;
                        // The filename column shows the first dash piece, or the whole raw string
                        // when it has fewer than three pieces.
                        newPanel.objectText = filenameList[i - 1];
                        newPanel.hasText = true;
                        newPanel.textCentered = false;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        newPanel.Init("Skirmish", "mapDescription", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.575, 0, 0.15, 1, "MM\\BlankPanel", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 0.9f;
                        newPanel.fontType = 2;
                        newPanel.textColor = new Microsoft.Xna.Framework.Color(200, 200, 200);
                        // The default time column reads "game time  " with two spaces before the
                        // colon-joined text, for example "game time  03:12:45".
                        newPanel.objectText = "game time  " + descriptionStringList2[i - 1];
                        // For frontier and tutorial saves, the zone-and-turn text replaces the
                        // game time text.
                        if (dataTypeList[i - 1] == "frontier" || dataTypeList[i - 1] == "tutorial") { newPanel.objectText = descriptionStringList3[i - 1]; }
                        newPanel.hasText = true;
                        newPanel.textCentered = false;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        newPanel.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.75, 0, 0.25, 1, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 0.9f;
                        newPanel.fontType = 2;
                        // The type column shows the second-to-last dash piece in light grey (200,
                        // 200, 200) unless one of the checks below retints it.
                        newPanel.objectText = dataTypeList[i - 1];
                        newPanel.textColor = new Microsoft.Xna.Framework.Color(200, 200, 200);

                        // Known types are retinted: map1 to map5 in blue-cyan, multi1 and multi2
                        // in green, and system1 in yellow. Any other type keeps the grey set
                        // above.
                        if (dataTypeList[i - 1] == "map1" || dataTypeList[i - 1] == "map2" || dataTypeList[i - 1] == "map3" ||
                            dataTypeList[i - 1] == "map4" || dataTypeList[i - 1] == "map5")
                        {
                            newPanel.textColor = new Microsoft.Xna.Framework.Color(0, 200, 255);
                        }
                        if (dataTypeList[i - 1] == "multi1" || dataTypeList[i - 1] == "multi2")
                        {
                            newPanel.textColor = new Microsoft.Xna.Framework.Color(0, 200, 128);
                        }
                        if (dataTypeList[i - 1] == "system1")
                        {
                            newPanel.textColor = new Microsoft.Xna.Framework.Color(200, 200, 128);
                        }

                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        // redBar covers the whole row in half-transparent red and starts hidden.
                        // It is the last child added to each save row.
                        newPanel.Init("Skirmish", "redBar", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\WhiteBar", newButton, controller);
                        newPanel.visible = false;
                        newPanel.hasText = false;
                        newPanel.objectColor = new Microsoft.Xna.Framework.Color(255, 0, 0);
                        newPanel.alpha = 0.5f;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        // A save row is appended to storagePanel only after all four of its
                        // children have been added.
                        storagePanel.interfaceObjects.Add(newButton);

                        if (i == 0) { selectedItem = newButton; selectedItemPrevious = newButton; }
                    }
                    
                }
            }
            // The map branches cast the grandparent to InterfaceSkirmishPanel. This throws
            // InvalidCastException when a panel with one of these names sits under any other
            // grandparent type.
            if (name == "skirmishMapsPanel")
            {
                InterfaceSkirmishPanel parentPanel = (InterfaceSkirmishPanel)(parent.parent);

                scrollItemList.Clear();

                // scrollItemList is rebuilt as the indices 0 to count - 1, one per map in list
                // order. The row loop below creates rows in that same order.
                for (int i = 0; i < parentPanel.skirmishMaps.Count; i++)
                {
                    scrollItemList.Add(i);
                }
                
                List<int> removeList = new List<int>();

                for (int i = 0; i < storagePanel.interfaceObjects.Count; i++ )
                {
                }

                for (int r = removeList.Count - 1; r >= 0; r--)
                {
                    storagePanel.interfaceObjects.RemoveAt(removeList[r]);
                }

                // Rows are created only if storagePanel holds fewer children than there are maps.
                // Otherwise its existing children are left as they are.
                if (storagePanel.interfaceObjects.Count < parentPanel.skirmishMaps.Count)
                {
                    for (int i = 0; i < parentPanel.skirmishMaps.Count; i++)
                    {
                        // Map rows start with visible false, unlike save rows. They use MenuPanel3
                        // as the first texture and MenuPanel3Dark as the second button texture.
                        InterfaceButton newButton = new InterfaceButton();
                        newButton.Init("Skirmish", "mapButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3", storagePanel, controller);
                        newButton.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
                        newButton.visible = false;
                        newButton.hasParentScrollPanel = true;
                        newButton.parentScrollPanel = this;

                        InterfacePanel newPanel = new InterfacePanel();
                        // The name panel takes the left half of the row. The description panel
                        // uses the same left-half rectangle but has hasText off, so it carries
                        // mapDescription as objectText. The player-count panel takes the right
                        // quarter.
                        newPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 0.5, 1, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1f;
                        newPanel.objectText = parentPanel.skirmishMaps[i].mapName;
                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        newPanel.Init("Skirmish", "mapDescription", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 0.5, 1, "MM\\BlankPanel", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1f;
                        newPanel.objectText = parentPanel.skirmishMaps[i].mapDescription;
                        newPanel.hasText = false;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        newPanel.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.75, 0, 0.25, 1, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1f;
                        // The player-count text is the number followed by " Players", for example
                        // "4 Players".
                        newPanel.objectText = parentPanel.skirmishMaps[i].numPlayers.ToString() + " Players";
                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        // Each map row's position in storagePanel matches its index in
                        // skirmishMaps and in scrollItemList.
                        storagePanel.interfaceObjects.Add(newButton);

                        // The first map row becomes both the selected and the previously selected
                        // item.
                        if (i == 0) { selectedItem = newButton; selectedItemPrevious = newButton; }
                    }
                }
            }

            // Multi-grid map rows use the same layout, read from the grandparent's multiGridMaps
            // list.
            if (name == "multiGridMapsPanel")
            {
                InterfaceSkirmishPanel parentPanel = (InterfaceSkirmishPanel)(parent.parent);

                scrollItemList.Clear();

                for (int i = 0; i < parentPanel.multiGridMaps.Count; i++)
                {
                    scrollItemList.Add(i);
                }

                List<int> removeList = new List<int>();

                for (int i = 0; i < storagePanel.interfaceObjects.Count; i++)
                {
                }

                for (int r = removeList.Count - 1; r >= 0; r--)
                {
                    storagePanel.interfaceObjects.RemoveAt(removeList[r]);
                }

                if (storagePanel.interfaceObjects.Count < parentPanel.multiGridMaps.Count)
                {
                    for (int i = 0; i < parentPanel.multiGridMaps.Count; i++)
                    {
                        InterfaceButton newButton = new InterfaceButton();
                        newButton.Init("Skirmish", "mapButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3", storagePanel, controller);
                        newButton.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
                        newButton.visible = false;
                        newButton.hasParentScrollPanel = true;
                        newButton.parentScrollPanel = this;

                        InterfacePanel newPanel = new InterfacePanel();
                        newPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 0.5, 1, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1f;
                        // The name, hidden description and player count come from multiGridMaps at
                        // the same index i.
                        newPanel.objectText = parentPanel.multiGridMaps[i].mapName;
                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        newPanel.Init("Skirmish", "mapDescription", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 0.5, 1, "MM\\BlankPanel", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1f;
                        newPanel.objectText = parentPanel.multiGridMaps[i].mapDescription;
                        newPanel.hasText = false;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        newPanel.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.75, 0, 0.25, 1, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1f;
                        newPanel.objectText = parentPanel.multiGridMaps[i].numPlayers.ToString() + " Players";
                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        storagePanel.interfaceObjects.Add(newButton);

                        if (i == 0) { selectedItem = newButton; selectedItemPrevious = newButton; }
                    }
                }
            }

            // System map rows use the same layout again, read from the grandparent's systemMaps
            // list.
            if (name == "systemMapsPanel")
            {
                InterfaceSkirmishPanel parentPanel = (InterfaceSkirmishPanel)(parent.parent);

                scrollItemList.Clear();

                for (int i = 0; i < parentPanel.systemMaps.Count; i++)
                {
                    scrollItemList.Add(i);
                }

                List<int> removeList = new List<int>();

                for (int i = 0; i < storagePanel.interfaceObjects.Count; i++)
                {
                }

                for (int r = removeList.Count - 1; r >= 0; r--)
                {
                    storagePanel.interfaceObjects.RemoveAt(removeList[r]);
                }

                if (storagePanel.interfaceObjects.Count < parentPanel.systemMaps.Count)
                {
                    for (int i = 0; i < parentPanel.systemMaps.Count; i++)
                    {
                        InterfaceButton newButton = new InterfaceButton();
                        newButton.Init("Skirmish", "mapButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3", storagePanel, controller);
                        newButton.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
                        newButton.visible = false;
                        newButton.hasParentScrollPanel = true;
                        newButton.parentScrollPanel = this;

                        InterfacePanel newPanel = new InterfacePanel();
                        newPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 0.5, 1, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1f;
                        // The name, hidden description and player count come from systemMaps at
                        // the same index i.
                        newPanel.objectText = parentPanel.systemMaps[i].mapName;
                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        newPanel.Init("Skirmish", "mapDescription", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 0.5, 1, "MM\\BlankPanel", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1f;
                        newPanel.objectText = parentPanel.systemMaps[i].mapDescription;
                        newPanel.hasText = false;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        newPanel.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.75, 0, 0.25, 1, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1f;
                        newPanel.objectText = parentPanel.systemMaps[i].numPlayers.ToString() + " Players";
                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        storagePanel.interfaceObjects.Add(newButton);

                        if (i == 0) { selectedItem = newButton; selectedItemPrevious = newButton; }
                    }
                }
            }

            // The arcade list has numArcadeModes rows. scrollItemList holds 0 to numArcadeModes -
            // 1, and the row loop runs over that list's Count.
            if (name == "arcadeModeScroll")
            {
                scrollItemList.Clear();

                for (int i = 0; i < numArcadeModes; i++)
                {
                    scrollItemList.Add(i);
                }

                List<int> removeList = new List<int>();

                for (int i = 0; i < storagePanel.interfaceObjects.Count; i++)
                {
                }

                for (int r = removeList.Count - 1; r >= 0; r--)
                {
                    storagePanel.interfaceObjects.RemoveAt(removeList[r]);
                }

                if (storagePanel.interfaceObjects.Count < numArcadeModes)
                {
                    for (int i = 0; i < scrollItemList.Count; i++)
                    {
                        InterfaceButton newButton = new InterfaceButton();
                        newButton.Init("Skirmish", "mapButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3", storagePanel, controller);
                        newButton.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
                        // Labels are chosen by index: 0 is Boss Rush, 1 is Tower Defense, and
                        // every later index is Wave Defense. objectDataType holds the label, and
                        // the left text panel copies it.
                        if (i == 0) { newButton.objectDataType = "Boss Rush"; }
                        else if (i == 1) { newButton.objectDataType = "Tower Defense"; }
                        else { newButton.objectDataType = "Wave Defense"; }
                        newButton.visible = false;
                        newButton.hasParentScrollPanel = true;
                        newButton.parentScrollPanel = this;

                        InterfacePanel newPanel = new InterfacePanel();
                        // Both text panels are bordered at 0.005 of screen width. The left panel
                        // is 0.501 wide and the right starts at 0.5, so they overlap by 0.001 of
                        // the row. Both are 1.001 tall.
                        newPanel.usesBorders = true;
                        newPanel.borderPercentOfSW = 0.005f; 
                        newPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 0.501, 1.001, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1.25f;
                        newPanel.objectText = newButton.objectDataType;
                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        newPanel.usesBorders = true;
                        newPanel.borderPercentOfSW = 0.005f; 
                        newPanel.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.5, 0, 0.5, 1.001, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 0.9f;
                        newPanel.fontType = 2;
                        // The subtitle in the right half follows the same index rule as the label,
                        // so indices 2 and above share the waves text.
                        if (i == 0) { newPanel.objectText = "Fight Campaign Bosses"; }
                        else if (i == 1) { newPanel.objectText = "Defend against lanes of enemies"; }
                        else { newPanel.objectText = "Defend against waves of enemies"; }
                        
                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        // The row is appended to storagePanel before its last child, the
                        // description panel, is created and added.
                        storagePanel.interfaceObjects.Add(newButton);

                        // descriptionPanel covers the whole row, is bordered like the text panels,
                        // starts hidden and is tinted dark red from float channels (0.6, 0.1,
                        // 0.1).
                        InterfacePanel descriptionPanel = new InterfacePanel();
                        descriptionPanel.usesBorders = true;
                        descriptionPanel.borderPercentOfSW = 0.005f;
                        descriptionPanel.Init("Skirmish", "arcadeDownPanel", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\WhiteBar", newButton, controller);
                        
                        descriptionPanel.visible = false;
                        descriptionPanel.hasParentScrollPanel = true;
                        descriptionPanel.parentScrollPanel = this;
                        descriptionPanel.objectColor = new Microsoft.Xna.Framework.Color(0.6f, 0.1f, 0.1f);
                        newButton.interfaceObjects.Add(descriptionPanel);

                        // The first arcade row becomes both the selected and the previously
                        // selected item.
                        if (i == 0) { selectedItem = newButton; selectedItemPrevious = newButton; }
                    }
                }
            }

            // The boss list has numArcadeBosses rows and uses the same two bordered text panels,
            // subtitles and hidden full-row panel as the arcade list.
            if (name == "bossRushModeScroll")
            {
                scrollItemList.Clear();

                for (int i = 0; i < numArcadeBosses; i++)
                {
                    scrollItemList.Add(i);
                }

                List<int> removeList = new List<int>();

                for (int i = 0; i < storagePanel.interfaceObjects.Count; i++)
                {
                }

                for (int r = removeList.Count - 1; r >= 0; r--)
                {
                    storagePanel.interfaceObjects.RemoveAt(removeList[r]);
                }

                if (storagePanel.interfaceObjects.Count < numArcadeBosses)
                {
                    for (int i = 0; i < scrollItemList.Count; i++)
                    {
                        InterfaceButton newButton = new InterfaceButton();
                        newButton.Init("Skirmish", "mapButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3", storagePanel, controller);
                        newButton.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
                        // Index 0 is labelled "Boss 1". Indices 1 and above take the same labels
                        // as the arcade list; the left text panel shows the label and the right
                        // panel the matching subtitle.
                        if (i == 0) { newButton.objectDataType = "Boss 1"; }
                        else if (i == 1) { newButton.objectDataType = "Tower Defense"; }
                        else { newButton.objectDataType = "Wave Defense"; }
                        newButton.visible = false;
                        newButton.hasParentScrollPanel = true;
                        newButton.parentScrollPanel = this;

                        InterfacePanel newPanel = new InterfacePanel();
                        newPanel.usesBorders = true;
                        newPanel.borderPercentOfSW = 0.005f;
                        newPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 0.501, 1.001, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 1.25f;
                        newPanel.objectText = newButton.objectDataType;
                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        newPanel = new InterfacePanel();
                        newPanel.usesBorders = true;
                        newPanel.borderPercentOfSW = 0.005f;
                        newPanel.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.5, 0, 0.5, 1.001, "MM\\MenuPanel3", newButton, controller);
                        newPanel.visible = true;
                        newPanel.fontSize = 0.9f;
                        newPanel.fontType = 2;
                        if (i == 0) { newPanel.objectText = "Fight Campaign Bosses"; }
                        else if (i == 1) { newPanel.objectText = "Defend against lanes of enemies"; }
                        else { newPanel.objectText = "Defend against waves of enemies"; }

                        newPanel.hasText = true;
                        newPanel.textCentered = true;
                        newPanel.textCenteredVert = true;
                        newPanel.hasParentScrollPanel = true;
                        newPanel.parentScrollPanel = this;
                        newButton.interfaceObjects.Add(newPanel);

                        // As in the arcade branch, the row is appended to storagePanel before its
                        // hidden full-row panel is added.
                        storagePanel.interfaceObjects.Add(newButton);

                        InterfacePanel descriptionPanel = new InterfacePanel();
                        descriptionPanel.usesBorders = true;
                        descriptionPanel.borderPercentOfSW = 0.005f;
                        descriptionPanel.Init("Skirmish", "arcadeDownPanel", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\WhiteBar", newButton, controller);

                        descriptionPanel.visible = false;
                        descriptionPanel.hasParentScrollPanel = true;
                        descriptionPanel.parentScrollPanel = this;
                        descriptionPanel.objectColor = new Microsoft.Xna.Framework.Color(0.6f, 0.1f, 0.1f);
                        newButton.interfaceObjects.Add(descriptionPanel);

                        // The first boss row becomes both the selected and the previously selected
                        // item.
                        if (i == 0) { selectedItem = newButton; selectedItemPrevious = newButton; }
                    }
                }
            }
        }
    }
}
