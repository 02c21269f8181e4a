/*
 * Appends a message stamped with the current game date to the player's save data, so it is written
 * out with the next save.
 */
using SaveDataPacket;

/// <summary>
/// 玩家的消息
/// </summary>
public class MessageManage
{
    private readonly PlayerInfo player;

    public MessageManage(PlayerInfo player)
    {
        this.player = player;
    }

    public void addMessage(string content, MessageType type)
    {
        player.data.Message.Add(new MessageData { Type = type, Time = player.GameTime().toSaveTime(), Content = content });
    }
}
