/*
 * Panel contract: SetTexts applies a text key, and SetActive takes a bool and returns one.
 */
namespace Elsavio.GlobalModal
{
    public interface IPanel
    {
        void SetTexts(string textKey);
        bool SetActive(bool active);
    }
}
