// Namespace named by a using directive; it holds no types.
namespace fcDataManager_Client
{
}
