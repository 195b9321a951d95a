namespace Elsavio.BattleScene.Actions.Roles
{
    /// <summary>
    /// 突進する行動の段取り: ForwardIndex 番目 (0 から) の発動で前へ出て、ほかの発動では攻撃する。
    /// </summary>
    public class ChargeActable
    {
        private int _executeNum;

        public int ForwardIndex { get; set; }

        public bool NextIsForward()
        {
            return _executeNum++ == ForwardIndex;
        }
    }
}
