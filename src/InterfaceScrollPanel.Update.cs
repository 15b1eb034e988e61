using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {
        /// <summary>
        /// Per frame: the rows in storagePanel are stacked by their own heights from the top, and
        /// storagePanel is moved by scrollPosition (a fraction of the panel height, like
        /// scrollItemHeight: 0 shows the top, minScrollPosition the bottom), so a row shows at its
        /// offset plus scrollPosition. Wheel, arrows and a held scroll bar move scrollPosition;
        /// rows wholly outside the panel are hidden (the rest clip themselves to this panel). A
        /// left click released on a row makes it selectedItem; selectedItemPrevious is left to the
        /// callers, which use it to restore a cancelled choice.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            RefillRows();

            // The wheel is counted every frame, as the camera zoom counts it, so only turns made
            // while the cursor is over the list scroll it.
            int wheelValue = Mouse.GetState().ScrollWheelValue;
            float wheelChange = wheelValue - baseScrollCount - scrollCount;
            scrollCount = wheelValue - baseScrollCount;

            if (visible)
            {
                if (controller.resetScrollPanels > 0)
                {
                    for (int i = 0; i < storagePanel.interfaceObjects.Count; i++)
                    {
                        storagePanel.interfaceObjects[i].posNeedsUpdate = true;
                    }
                }

                bool mouseOverPanel = mX > pixelOffset.X && mX < pixelOffset.X + pixelDimensions.X && mY > pixelOffset.Y && mY < pixelOffset.Y + pixelDimensions.Y && isVisible;

                if (mouseOverPanel && wheelChange > 0) { scrollPosition += scrollItemHeight; }
                if (mouseOverPanel && wheelChange < 0) { scrollPosition -= scrollItemHeight; }

                // Button presses are read before base.Update, which clears them on the release.
                if (ReleasedOn(upArrow, mX, mY, mL)) { scrollPosition += scrollItemHeight; }
                if (ReleasedOn(downArrow, mX, mY, mL)) { scrollPosition -= scrollItemHeight; }

                float totalHeight = 0;
                for (int i = 0; i < storagePanel.interfaceObjects.Count; i++)
                {
                    totalHeight += storagePanel.interfaceObjects[i].percentDimensions.Y;
                }
                minScrollPosition = Math.Min(0, 1 - totalHeight);
                maxScrollPosition = 0;

                float barHeight = 1;
                if (totalHeight > 1) { barHeight = 1 / totalHeight; }

                // Dragging moves the list by the share of the track the cursor moved.
                if (scrollBar.pressed && maxScrollPosition > minScrollPosition && backPanel.pixelDimensions.Y * (1 - barHeight) > 0)
                {
                    scrollPosition -= (float)((mY - lastMouseY) / (backPanel.pixelDimensions.Y * (1 - barHeight))) * (maxScrollPosition - minScrollPosition);
                }
                lastMouseY = mY;

                scrollPosition = MathHelper.Clamp(scrollPosition, minScrollPosition, maxScrollPosition);

                float barOffset = 0;
                if (maxScrollPosition > minScrollPosition) { barOffset = (maxScrollPosition - scrollPosition) / (maxScrollPosition - minScrollPosition) * (1 - barHeight); }
                if (scrollBar.percentOffset.Y != barOffset || scrollBar.percentDimensions.Y != barHeight)
                {
                    scrollBar.percentOffset.Y = barOffset;
                    scrollBar.percentDimensions.Y = barHeight;
                    scrollBar.posNeedsUpdate = true;
                }

                bool showScrollBar = alwaysDisplayScrollBar || maxScrollPosition - minScrollPosition > tempRoundingTolerance;
                borderPanel.visible = showScrollBar;
                upArrow.visible = showScrollBar;
                downArrow.visible = showScrollBar;
                backPanel.visible = showScrollBar;

                float storageWidth = 1 - arrowWidth;
                if (fillWithoutScrollBar && !showScrollBar) { storageWidth = 1; }
                if (storagePanel.percentDimensions.X != storageWidth)
                {
                    storagePanel.percentDimensions.X = storageWidth;
                    storagePanel.posNeedsUpdate = true;
                    imageStoragePanel.percentDimensions.X = storageWidth;
                    imageStoragePanel.posNeedsUpdate = true;
                }

                coverPanelT.visible = hasCoverPanels;
                coverPanelB.visible = hasCoverPanels;
                coverPanelL.visible = hasCoverPanels;
                coverPanelR.visible = hasCoverPanels;

                if (storagePanel.percentOffset.Y != scrollPosition)
                {
                    storagePanel.percentOffset.Y = scrollPosition;
                    storagePanel.posNeedsUpdate = true;
                    imageStoragePanel.percentOffset.Y = scrollPosition;
                    imageStoragePanel.posNeedsUpdate = true;
                }

                float rowTop = 0;
                for (int i = 0; i < storagePanel.interfaceObjects.Count; i++)
                {
                    InterfaceObject row = storagePanel.interfaceObjects[i];
                    if (row.percentOffset.Y != rowTop)
                    {
                        row.percentOffset.Y = rowTop;
                        row.posNeedsUpdate = true;
                    }
                    row.visible = rowTop + scrollPosition < 1 && rowTop + row.percentDimensions.Y + scrollPosition > 0;
                    rowTop += row.percentDimensions.Y;

                    if (row is InterfaceButton && ReleasedOn((InterfaceButton)row, mX, mY, mL))
                    {
                        selectedItem = row;
                    }
                }
                lastScrollPosition = scrollPosition;
            }

            base.Update(mX, mY, mL, mR);

            // The chosen row keeps its highlight sprite, as a toggle panel does for its button.
            if (selectedItem != null && selectedItem.interfaceSprites.Count > 0)
            {
                selectedItem.interfaceSprites.Last().visible = true;
            }
        }

        /// <summary>
        /// The release test InterfaceButton uses for its own action: pressed last frame, the left
        /// button now up, the cursor inside the drawn button and inside its scroll panel.
        /// </summary>
        private bool ReleasedOn(InterfaceButton button, double mX, double mY, bool mL)
        {
            return button.pressed && !mL && button.visible && button.isVisible && !button.scrollPanelMouseOutOfRange
                && mX > button.upperLeft.X && mX < button.lowerRight.X && mY > button.upperLeft.Y && mY < button.lowerRight.Y;
        }
    }
}
