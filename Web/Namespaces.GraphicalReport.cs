// A namespace the graphical report feed imports with "using" but that holds no type it uses.
// An empty declaration makes it exist, so the file compiles.
namespace clsInventory { }
