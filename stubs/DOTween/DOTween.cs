// Stand-in for DOTween: the project only names its namespace in a using directive.
namespace DG.Tweening { }
