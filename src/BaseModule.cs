/*
 * Base for game modules: Init stores the manager that GetModule uses to find other modules, and
 * update, read, save and reset are empty hooks to override.
 */
using Tool.GameEvent;

public class BaseModule
{
    private GameModuleManager moduleManager;

    protected T GetModule<T>() where T : BaseModule, new()
    {
        return moduleManager.GetModule<T>();
    }

    internal virtual void Init(GameModuleManager moduleManager)
    {
        this.moduleManager = moduleManager;
    }
    internal virtual void OnUpdate()
    {

    }
    internal virtual void ReadData()
    {

    }

    internal virtual void SaveData()
    {

    }

    internal virtual void ResetData()
    {

    }
}
