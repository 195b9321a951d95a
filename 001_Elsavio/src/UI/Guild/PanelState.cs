/*
 * Guild panel states are numbered from 1, so None is 7 and default(PanelState), which is 0, names
 * no member.
 */
using Elsavio.WebApi;
using UnityEngine;
using UniRx;

namespace Elsavio.UI.Guild
{
    public enum PanelState
    {
        Greeting = 1,
        Greeted,
        Expulsion,
        NominateLeader,
        NominateOfficer,
        Request,
        None,
    }

}
