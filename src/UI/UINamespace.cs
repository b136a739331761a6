// A namespace of the project that files import and that holds no type of this project's.
namespace UI { }
