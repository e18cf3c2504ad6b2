/*
 * Tracks the player's open tasks as template keys in UserDataManager.CurTasks. It seeds them with
 * root tasks and opens child tasks as rewards are claimed. GetNumByCondition reads the player's
 * progress for a task's execute_condition. CheckRed compares that progress with execute_value and
 * raises or clears the task red dot through TaskRedNotice. Init fills CurTasks through
 * GetCurTasks, so it should run before anything reads CurTasks directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 任务，规则，活动管理器
/// </summary>
public class TaskManager : BaseSingleton<TaskManager>
{
    #region 数据缓存
    private List<TaskTemplate> dataCache;
    public List<TaskTemplate> DataCache
    {
        get
        {
            // Falls back to a fresh TaskTemplate.Lis() whenever dataCache is null.
            if (dataCache == null)
            {
                return TaskTemplate.Lis();
            }
            else
            {
                return dataCache;
            }
        }
    }
    #endregion

    private static Dictionary<string, int> ee;

    public TaskManager()
    {

    }

    public void Init()
    {
        GetCurTasks();
    }

    public List<string> GetCurTasks()
    {
        // An empty list is rebuilt from the root tasks, the same as a missing one.
        if(BaseSingleton<UserDataManager>.instance.CurTasks != null && BaseSingleton<UserDataManager>.instance.CurTasks.Count > 0)
        {
            return BaseSingleton<UserDataManager>.instance.CurTasks;
        }
        var result = new List<string>();
        foreach (var item in TaskTemplate.Lis())
        {
            // Root tasks are those with parent_task 0.
            if (item.parent_task == 0)
            {
                result.Add(item.key);
            }
        }
        BaseSingleton<UserDataManager>.instance.CurTasks = result;
        return result;
    }

    public List<string> GetCurTasksByType(TaskType type)
    {
        var arr = GetCurTasks();
        var result = new List<string>();
        foreach (var item in arr)
        {
            // The reward column picks the group: 2 for TaskType.task, 3 for any other type.
            if (TaskTemplate.Tem(item).reward == (type == TaskType.task ? 2 : 3))
            {
                result.Add(item);
            }
        }
        return result;
    }

    public void FlushTasks_changeMap(int curMissionId)
    {
    }

    /// <summary>
    /// 领取任务奖励
    /// </summary>
    public void TaskGetReward(string taskKey)
    {
        // Claiming removes the task and opens every task whose parent_task equals its key, so
        // claiming 101 opens all children of 101. A key that is not in the list still has its
        // children added.
        BaseSingleton<UserDataManager>.instance.CurTasks.Remove(taskKey);
        //每领完一级，开启其子任务
        DataCache.ForEach(data =>
        {
            if (data.parent_task.ToString() == taskKey)
            {
                BaseSingleton<UserDataManager>.instance.CurTasks.Add(data.key);
            }
        });
    }

    /// <summary>
    /// execute_id is a 1-based room index for the per-room conditions, and a room the player does
    /// not have gives 0. Unknown conditions log an error and give 0.
    /// </summary>
    public int GetNumByCondition(string condition, int execute_id)
    {
        int result = 0;

        switch (condition)
        {
            case "jiage":
                if (BaseSingleton<UserDataManager>.instance.RoomDatas.Count < execute_id)
                {
                    result = 0;
                }
                else
                {
                    result = BaseSingleton<UserDataManager>.instance.RoomDatas[execute_id-1].main_price_lv;
                }
                break;

            case "rongliang":
                if (BaseSingleton<UserDataManager>.instance.RoomDatas.Count < execute_id)
                {
                    result = 0;
                }
                else
                {
                    result = BaseSingleton<UserDataManager>.instance.RoomDatas[execute_id - 1].main_carrierNum_lv;
                }
                break;

            case "xiaolv":
                if (BaseSingleton<UserDataManager>.instance.RoomDatas.Count < execute_id)
                {
                    result = 0;
                }
                else
                {
                    result = BaseSingleton<UserDataManager>.instance.RoomDatas[execute_id - 1].main_speed_lv;
                }
                break;

            case "lixian":
                result = BaseSingleton<UserDataManager>.instance.HireManagerLv;
                break;

            case "lixianFirst":
                result = BaseSingleton<UserDataManager>.instance.IsHireManager ? 1:0;
                break;

            case "shipin":
                result = BaseSingleton<UserDataManager>.instance.Condition_rewardAd_num;
                break;

            case "guanqia":
                // Gives 1 once the player has at least execute_id rooms: with 3 rooms, an
                // execute_id of 4 gives 0.
                result = BaseSingleton<UserDataManager>.instance.RoomDatas.Count >= execute_id ? 1 : 0;
                break;

            case "kapai":
                // Counts only non-default cards.
                result = BaseSingleton<CardManager>.instance.GetCardNum();
                break;
            case "pifu":
                result = 0;
                break;
            case "shangdian":
                // The cast to int drops any fraction.
                result = (int)BaseSingleton<UserDataManager>.instance.TotalGetCoinWithPig;
                break;
            case "suiji":
                result = 0;
                break;
            case "youxi":
                result = 0;
                break;
            default:
                Debuger.LogError("这个真没有:"+ condition);
                break;
        }
        return result;
    }

    public void CheckRed()
    {
        // The red dot is on when any open task's progress reaches its execute_value; a missing or
        // empty list clears it.
        bool res = false;
        if (BaseSingleton<UserDataManager>.instance.CurTasks == null || BaseSingleton<UserDataManager>.instance.CurTasks.Count <= 0)
        {
            res = false;
        }
        else
        {
            BaseSingleton<UserDataManager>.instance.CurTasks.ForEach(id =>
            {
                TaskTemplate RuleCfg = TaskTemplate.Tem(id);
                if (RuleCfg != null)
                {
                    int curNum = GetNumByCondition(RuleCfg.execute_condition, RuleCfg.execute_id);
                    if (curNum >= RuleCfg.execute_value)
                    {
                        res = true;
                        // Tracking is reported, with CumulativeTime, only for met tasks whose key
                        // IsSentedTaskKeys does not already report.
                        if (!BaseSingleton<UserDataManager>.instance.IsSentedTaskKeys(RuleCfg.key))
                        {
                            MagicTavernHelper.Track("task", 0, RuleCfg.key, BaseSingleton<UserDataManager>.instance.CumulativeTime);
                        }
                    }
                }
            });
        }
        // Sent on every call, so listeners also receive false and can clear the dot.
        EventMgr.Notify<bool>((int)EventType.TaskRedNotice, res);
    }
    /// <summary>
    /// 检测任务条件参数
    /// </summary>
    public void CheckRed(string condition, int execute_id = -1)
    {
        // Only logs an error when a guanqia or kapai check arrives without an execute_id; it
        // computes nothing and sends no event.
        if(condition == "guanqia" || condition == "kapai")
        {
            if(execute_id == -1)
            {
                Debug.LogError("任务检测有误！");
            }
        }
    }
}
