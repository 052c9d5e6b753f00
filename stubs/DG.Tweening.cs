// Stand-in for DOTween (DG.Tweening): the namespace alone, which Gameplayscript imports and does not use.
// A namespace needs a type to exist, so this one is empty.
namespace DG.Tweening
{
    public static class DOTween { }
}
