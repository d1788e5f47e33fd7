/*
 * A panel with an icon, a title, a description and one button; the click becomes Confirm on the
 * view's dispatcher. The icon names a sprite under GUI/Sprites.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.View.Panel
{
    public class AlertPanelView : EventView, IAlertPanelView
    {
        public Image IconImage;
        public Text TitleLabel;
        public Text DescriptionLabel;
        public Text ConfirmLabel;

        public string Icon
        {
            set { IconImage.sprite = Resources.Load<Sprite>("GUI/Sprites/" + value); }
        }

        public string Title
        {
            set { TitleLabel.text = value; }
        }

        public string Description
        {
            set { DescriptionLabel.text = value; }
        }

        public string ButtonLabel
        {
            set { ConfirmLabel.text = value; }
        }

        public void OnConfirmClick()
        {
            dispatcher.Dispatch(PanelEvent.Confirm);
        }
    }
}
