/*
 * Empty view that gives AccSteerMediator an object to attach to.
 */
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Game.Control
{
    public class AccSteerView : EventView
    {
    }
}
