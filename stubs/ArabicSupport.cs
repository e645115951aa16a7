// Stand-in for the ArabicSupport library: SetWeapons names the namespace and calls nothing in it.
namespace ArabicSupport { }
