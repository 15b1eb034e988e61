/*
 * Shows a campaign store as a single-tab frame with an image area, a store description, a sale
 * list under Unit Name and Credits headers, and a Transaction Value readout. Init builds the
 * layout once and keeps handles to the parts that Update rewrites. While the store is visible,
 * each Update recomputes the transaction value from the campaign fleet's buy and sell lists and
 * the current dialogue screen's multipliers. It reloads both descriptions only when the current
 * node or dialogue screen differs from the cached nodeNumber and screenNumber. Update indexes
 * campaign data through controller, so the current node and its dialogue screen must exist.
 */
namespace EmpyreanFrontier {
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

public class InterfaceShipStore2 : InterfaceObject {
    /// <summary>
    /// Node and dialogue screen of the last description load. Both are used as indexes elsewhere,
    /// so -1 can never match a real value, and the first visible Update always loads the
    /// descriptions.
    /// </summary>
    public int nodeNumber = -1;
    public int screenNumber = -1;

    private InterfacePanel storeTitle;
    private InterfacePanel sellPricePanel;
    private InterfaceScrollPanel fleetSellScroll;
    private InterfaceScrollPanel imageMessage;
    private InterfaceScrollPanel dialogueMessage;
    /// <summary>
    /// Builds the layout from the top down: the title, then a tab group whose single page holds all
    /// the content, then a full-size bordered frame added last. Only storeTitle, sellPricePanel,
    /// fleetSellScroll, imageMessage and dialogueMessage are kept in fields; every other object is
    /// reachable only through child lists.
    /// </summary>
    public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
    {
        base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

        storeTitle = new InterfacePanel();
        storeTitle.Init(currentInterfaceName, "storeTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.025, 0.9, 0.06, "MM\\BlankPanel", this, currentController);
        storeTitle.visible = true;
        storeTitle.hasText = true;
        storeTitle.objectText = "Store";
        storeTitle.textCentered = true;
        storeTitle.textCenteredVert = true;
        storeTitle.fontSize = 2f;
        storeTitle.textColor = new Color(237, 217, 127, 255);
        interfaceObjects.Add(storeTitle);



        InterfaceTabPanel fleetTabPanel = new InterfaceTabPanel();
        // Border settings are assigned before Init, as on every bordered panel in this file.
        fleetTabPanel.usesBorders = true;
        fleetTabPanel.borderPercentOfSW = 0.0075f;
        fleetTabPanel.Init(currentInterfaceName, "fleetTabPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", this, currentController);
        fleetTabPanel.visible = true;

        InterfaceTabButton tier2Tab = new InterfaceTabButton();
        // The only tab in the group sits at 0.195 across and is 0.105 high, so it overlaps the top
        // of the page (which starts at 0.1) by 0.005. It starts pressed so its page is the active
        // one, and its text is a single space.
        tier2Tab.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.005+0.19, 0, 0.2, 0.105, "MM\\BlankPanel", fleetTabPanel, currentController);
        tier2Tab.InitButton("MM\\BlankPanel", content);
        tier2Tab.parentPanel = fleetTabPanel;
        tier2Tab.visible = true;
        tier2Tab.buttonDown = true;
        tier2Tab.objectText = " ";
        tier2Tab.hasText = true;
        tier2Tab.fontSize *= 1.15f;
        tier2Tab.fullscreen = false;
        tier2Tab.textCentered = true;
        tier2Tab.textCenteredVert = true;
        tier2Tab.textColor = new Color(237, 217, 127, 255);
        fleetTabPanel.interfaceObjects.Add(tier2Tab);



        InterfacePanel middlePanel = new InterfacePanel();
        middlePanel.usesBorders = true;
        middlePanel.borderPercentOfSW = 0.0075f;
        // The page fills the tab group below 0.1, with a height of 1 - 0.1 = 0.9. Inside its 0..1
        // box, the left column runs from 0 to 0.25. The right column runs from 0.25 to 1 and is
        // split into an image and description area (0–0.45), a header row (0.45–0.55) and the list
        // (0.55–1).
        middlePanel.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0, 0.1, 1, 1 - (0.1), "MM\\BlankPanel", fleetTabPanel, currentController);

        InterfacePanel titlePanel = new InterfacePanel();
        titlePanel.Init(currentInterfaceName, "titlePanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.45, 0.32, 0.1, "MM\\BlankPanel", middlePanel, currentController);
        titlePanel.visible = true;
        titlePanel.objectText = "Unit Name";
        titlePanel.hasText = true;
        titlePanel.fontSize *= 1.15f;
        titlePanel.fullscreen = false;
        titlePanel.textCentered = true;
        titlePanel.textCenteredVert = true;
        titlePanel.textColor = new Color(237, 217, 127, 255);
        middlePanel.interfaceObjects.Add(titlePanel);

        titlePanel = new InterfacePanel();
        // Starts where Unit Name ends (0.25 + 0.32 = 0.57) and runs to 0.77.
        titlePanel.Init(currentInterfaceName, "titlePanel", content, GraphicsDevice, Sw, Sh, 0.25 + 0.32, 0.45, 0.2, 0.1, "MM\\BlankPanel", middlePanel, currentController);
        titlePanel.visible = true;
        titlePanel.objectText = "Credits";
        titlePanel.hasText = true;
        titlePanel.fontSize *= 1.15f;
        titlePanel.fullscreen = false;
        titlePanel.textCentered = true;
        titlePanel.textCenteredVert = true;
        titlePanel.textColor = new Color(237, 217, 127, 255);
        middlePanel.interfaceObjects.Add(titlePanel);

        fleetSellScroll = new InterfaceScrollPanel();
        fleetSellScroll.arrowScale = 0.035f;
        fleetSellScroll.scrollItemHeight = 0.2f;
        // Sale list under the header row, ending at 0.995 because of the 0.005 taken off its
        // width. scrollItemHeight is assigned on both sides of Init, so 0.2 is the value in effect
        // afterwards.
        fleetSellScroll.Init(currentInterfaceName, "rogueFleetScrollSell2", content, GraphicsDevice, Sw, Sh, 0.25, 0.55, 0.75 - 0.005, 0.45, "MM\\BlankPanel", middlePanel, currentController);
        fleetSellScroll.visible = true;
        fleetSellScroll.scrollItemHeight = 0.2f;
        fleetSellScroll.fillWithoutScrollBar = true;
        middlePanel.interfaceObjects.Add(fleetSellScroll);

        imageMessage = new InterfaceScrollPanel();
        imageMessage.arrowScale = 0.05f;
        imageMessage.scrollItemHeight = 0.1f;
        // The image area starts at 0.235, just left of the right column. Its initial
        // imageObjectText is replaced by the dialogue screen's storeImageDescription on the first
        // visible Update.
        imageMessage.Init("Game", "text", content, GraphicsDevice, Sw, Sh, 0.235, 0, 0.75, 0.45, "MM\\BlankPanel", middlePanel, currentController);
        imageMessage.visible = true;
        imageMessage.scrollItemHeight = 0.1f;
        imageMessage.fillWithoutScrollBar = true;
        imageMessage.autoFormat = true;
        imageMessage.objectText = "";
        imageMessage.imageObjectText = "[image][3.75][9.5][Pirate2][n][L][.025]" + "\n" + " ";
        imageMessage.fontType = 2;
        imageMessage.fontSize = 0.9f;
        imageMessage.textColor = new Color(200, 200, 200);
        middlePanel.interfaceObjects.Add(imageMessage);

        dialogueMessage = new InterfaceScrollPanel();
        dialogueMessage.usesBorders = true;
        dialogueMessage.borderPercentOfSW = 0.0075f;
        dialogueMessage.arrowScale = 0.05f;
        dialogueMessage.scrollItemHeight = 0.1f;
        // The description covers the right 0.6 of the top area (0.40–1.0) and overlaps the image
        // area's right part. It holds a single space until Update fills it with storeDescription.
        dialogueMessage.Init("Game", "text", content, GraphicsDevice, Sw, Sh, 0.40, 0, 0.6, 0.45, "MM\\BlankPanel", middlePanel, currentController);
        dialogueMessage.visible = true;
        dialogueMessage.scrollItemHeight = 0.1f;
        dialogueMessage.fillWithoutScrollBar = true;
        dialogueMessage.autoFormat = true;
        dialogueMessage.objectText = " ";
        dialogueMessage.fontType = 2;
        dialogueMessage.fontSize = 0.9f;
        dialogueMessage.textColor = new Color(200, 200, 200);
        middlePanel.interfaceObjects.Add(dialogueMessage);


        InterfacePanel coverPanel = new InterfacePanel();
        coverPanel.usesBorders = true;
        coverPanel.borderPercentOfSW = 0.0075f;
        // Four bordered cover panels are added after the content. They frame the top area (down to
        // 0.455), the list (0.55–1.0), the header row (0.45–0.56) and the left column (0–0.61).
        coverPanel.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0, 0.75, 0.455, "MM\\BlankPanel", middlePanel, currentController);
        middlePanel.interfaceObjects.Add(coverPanel);


        coverPanel = new InterfacePanel();
        coverPanel.usesBorders = true;
        coverPanel.borderPercentOfSW = 0.0075f;
        coverPanel.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.55, 0.75, 0.45, "MM\\BlankPanel", middlePanel, currentController);
        middlePanel.interfaceObjects.Add(coverPanel);


        coverPanel = new InterfacePanel();
        coverPanel.usesBorders = true;
        coverPanel.borderPercentOfSW = 0.0075f;
        coverPanel.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.45, 0.75, 0.11, "MM\\BlankPanel", middlePanel, currentController);
        middlePanel.interfaceObjects.Add(coverPanel);

        coverPanel = new InterfacePanel();
        coverPanel.usesBorders = true;
        coverPanel.borderPercentOfSW = 0.0075f;
        coverPanel.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 0.25, 0.61, "MM\\BlankPanel", middlePanel, currentController);
        middlePanel.interfaceObjects.Add(coverPanel);



        InterfacePanel pricePanel = new InterfacePanel();
        pricePanel.usesBorders = true;
        pricePanel.borderPercentOfSW = 0.0075f;
        // Left-column price box from 0.6 to 1.0, overlapping the left frame's bottom by 0.01. The
        // label sits in its second quarter and the value in its third.
        pricePanel.Init(currentInterfaceName, "pricePanel", content, GraphicsDevice, Sw, Sh, 0, 0.6, 0.25, 1 - 0.6, "MM\\BlankPanel", middlePanel, currentController);

        InterfacePanel priceText = new InterfacePanel();
        priceText.Init(currentInterfaceName, "pricePanel", content, GraphicsDevice, Sw, Sh, 0, 0.25, 1, 0.25, "MM\\BlankPanel", pricePanel, currentController);
        priceText.visible = true;
        priceText.hasText = true;
        priceText.objectText = "Transaction Value:";
        priceText.fontType = 2;
        priceText.fontSize = 0.9f;
        priceText.textCentered = true;
        priceText.textCenteredVert = true;
        priceText.textColor = new Color(225, 225, 225);
        pricePanel.interfaceObjects.Add(priceText);

        sellPricePanel = new InterfacePanel();
        // Empty until the first visible Update; after that, every visible Update rewrites it with
        // the computed total.
        sellPricePanel.Init(currentInterfaceName, "sellPricePanel", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.25, "MM\\BlankPanel", pricePanel, currentController);
        sellPricePanel.visible = true;
        sellPricePanel.hasText = true;
        sellPricePanel.objectText = "";
        sellPricePanel.fontType = 2;
        sellPricePanel.fontSize = 1f;
        sellPricePanel.textCentered = true;
        sellPricePanel.textCenteredVert = true;
        sellPricePanel.textColor = new Color(200, 200, 0);
        pricePanel.interfaceObjects.Add(sellPricePanel);
        middlePanel.interfaceObjects.Add(pricePanel);

        // Links the single tab to its page and registers it before the page joins fleetTabPanel.
        // fleetTabPanel itself is added to this object only after all its content is built.
        tier2Tab.tabPanel = middlePanel;
        fleetTabPanel.tabButtons.Add(tier2Tab);
        fleetTabPanel.interfaceObjects.Add(middlePanel);

        interfaceObjects.Add(fleetTabPanel);




        InterfacePanel coverPanel2 = new InterfacePanel();
        coverPanel2.usesBorders = true;
        coverPanel2.borderPercentOfSW = 0.0075f;
        // Full-size bordered frame added last, so it follows fleetTabPanel in this object's child
        // list.
        coverPanel2.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", this, currentController);
        interfaceObjects.Add(coverPanel2);
    }
    /// <summary>
    /// Runs the base update first. Then, only while visible, it recomputes the transaction value
    /// and refreshes the descriptions when the node or dialogue screen has changed.
    /// </summary>
    public override void Update(double mX, double mY, bool mL, bool mR)
    {
        base.Update(mX, mY, mL, mR);



        // A hidden store skips all campaign lookups and leaves its text as it was.
        if (isVisible == false)
            return;
        // Index of the current node's active dialogue screen; it selects both the multipliers and
        // the descriptions used below.
        int currentDialogueScreen = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].currentDialogueScreen;

        // Signed total: bought units subtract and sold units add. Each term is
        // baseCostCreditsCampaign × currentHealth / maxHealth × multiplier, truncated to int on
        // its own. For example, selling a full-health unit of cost 1000 at multiplier 0.8 adds
        // 800, and buying one of cost 500 at multiplier 1.5 subtracts 750, giving 50. Empty lists
        // give 0.
        int totalSell = 0;
        for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Count; i++)
        {
            float Buymultiplier = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].dialogueScreens[currentDialogueScreen].buyMultiplier;
            // The unit's type gives the base campaign cost and maximum health used for its term.
            UnitTypeInfo fleetTypeInfo = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i].type);
            float healthRatio = controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i].currentHealth / fleetTypeInfo.maxHealth;
            totalSell -= (int)(fleetTypeInfo.baseCostCreditsCampaign * healthRatio * Buymultiplier);
        }
        for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Count; i++)
        {
            float Sellmultiplier = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].dialogueScreens[currentDialogueScreen].sellMultiplier;
            UnitTypeInfo fleetTypeInfo = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].type);
            float healthRatio = controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].currentHealth / fleetTypeInfo.maxHealth;
            totalSell += (int)(fleetTypeInfo.baseCostCreditsCampaign * healthRatio * Sellmultiplier);
        }

        // Displayed as a plain integer, with a leading minus sign when buying outweighs selling.
        sellPricePanel.objectText = totalSell.ToString();
        // Reloads only on a change, so the scroll panels are not reset on every frame.
        if (nodeNumber != controller.controllerGame.campaignData.currentNode || screenNumber != currentDialogueScreen)
        {
            dialogueMessage.objectText = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].dialogueScreens[currentDialogueScreen].storeDescription;
            // originalText and both storage panels are reset along with the new text, so nothing
            // built for the previous description remains in the panel.
            dialogueMessage.originalText = null;
            dialogueMessage.storagePanel.interfaceObjects.Clear();
            dialogueMessage.imageStoragePanel.interfaceObjects.Clear();

            // Applies the same reset to the image area, using storeImageDescription.
            imageMessage.imageObjectText = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].dialogueScreens[currentDialogueScreen].storeImageDescription;
            imageMessage.originalText = null;
            imageMessage.storagePanel.interfaceObjects.Clear();
            imageMessage.imageStoragePanel.interfaceObjects.Clear();

            // Caches what was just loaded, so a later change to either index triggers the next
            // reload.
            nodeNumber = controller.controllerGame.campaignData.currentNode;
            screenNumber = currentDialogueScreen;
        }
        nodeNumber = controller.controllerGame.campaignData.currentNode;
    }
}

}
