/*
 * Renders the identity module's overview page as a tabbed layout: a live overview of the signed-in
 * user and the active identity settings, two markdown guides, and a list of links to the module's
 * component pages. BuildRenderTree builds the outer frame and delegates each tab to a helper, and
 * those helpers share small static builders for text, badges, card headers and links. Every helper
 * is handed a base sequence number and owns a fixed range above it, so the ranges must never
 * overlap. The page subscribes to CurrentUser.Changed in OnInitialized and unsubscribes in
 * Dispose, re-rendering whenever the user changes. Clicking a sample-user card signs in through
 * the built-in service.
 */
namespace BrinoRex.Workbench.Pages.Identity;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;
using BrinoRex.Core.Identity;
using BrinoRex.Identity;
using BrinoRex.Identity.Builtin;

/// <summary>
/// Identity module overview page with interactive demo.
/// </summary>
[Route("/identity")]
[Route("/identity/overview")]
public class IdentityOverviewPage : ComponentBase, IDisposable
{
    /// <summary>
    /// Supplies the mode, the OpenID Connect settings and the SharedProfile settings shown in the
    /// configuration card. The null-forgiving initialiser only satisfies nullable analysis, because
    /// the framework assigns injected properties before OnInitialized runs.
    /// </summary>
    [Inject] private IdentityOptions IdentityOptions { get; set; } = null!;
    /// <summary>
    /// Used as-is for logout, and type-tested against BuiltinIdentityService both to decide whether
    /// the sample-user card appears and to reach LoginAsAsync.
    /// </summary>
    [Inject] private IIdentityService IdentityService { get; set; } = null!;
    /// <summary>
    /// Source of every profile value rendered on the overview tab. Its Changed event drives
    /// re-rendering, so this instance must be the one subscribed in OnInitialized and unsubscribed
    /// in Dispose.
    /// </summary>
    [Inject] private ICurrentUser CurrentUser { get; set; } = null!;

    /// <summary>
    /// Markdown guide to the three-layer identity setup, passed unchanged to SxMarkdownViewer on
    /// the Configuration tab. The raw string literal's closing delimiter sets the indentation that
    /// is stripped, so every content line must be indented at least as far as the closing quotes or
    /// the literal will not compile.
    /// </summary>
    private string _configurationDocs = """

                                        # BrinoRex.Identity 架构与配置指南

                                        ## 三层架构概述

                                        BrinoRex.Identity 采用**三层分离架构**，每层职责明确：

                                        ```
                                        ┌─────────────────────────────────────────────────────────────────────────┐
                                        │                         应用层 (Application Layer)                       │
                                        │  ┌─────────────┐  ┌─────────────┐  ┌─────────────┐  ┌─────────────┐    │
                                        │  │   App A     │  │   App B     │  │   App C     │  │   App D     │    │
                                        │  │ (Workbench) │  │  (Portal)   │  │   (Admin)   │  │   (MAUI)    │    │
                                        │  │             │  │             │  │             │  │             │    │
                                        │  │ 应用特定的   │  │ 应用特定的   │  │ 应用特定的   │  │ 应用特定的   │    │
                                        │  │ 权限/角色   │  │ 权限/角色   │  │ 权限/角色   │  │ 权限/角色   │    │
                                        │  └──────┬──────┘  └──────┬──────┘  └──────┬──────┘  └──────┬──────┘    │
                                        └─────────┼────────────────┼────────────────┼────────────────┼───────────┘
                                                  │                │                │                │
                                                  ▼                ▼                ▼                ▼
                                        ┌─────────────────────────────────────────────────────────────────────────┐
                                        │                      SharedProfile 层 (用户偏好)                         │
                                        │                                                                         │
                                        │   ✅ 头像、显示名称、主题、语言、时区                                      │
                                        │   ✅ 跨应用同步的用户偏好设置                                             │
                                        │   ❌ 不存储角色/权限（那是 OIDC 的职责）                                  │
                                        │                                                                         │
                                        └────────────────────────────────┬────────────────────────────────────────┘
                                                                         │
                                                                         ▼
                                        ┌─────────────────────────────────────────────────────────────────────────┐
                                        │                      认证层 (Keycloak/OIDC)                              │
                                        │                                                                         │
                                        │   ✅ 用户身份验证（你是谁）                                               │
                                        │   ✅ 颁发令牌（access_token, id_token）                                  │
                                        │   ✅ 全局角色（admin, user, manager 等）                                 │
                                        │   ✅ 用户管理（创建、禁用、密码重置）                                      │
                                        │                                                                         │
                                        └─────────────────────────────────────────────────────────────────────────┘
                                        ```

                                        ---

                                        ## 各层职责详解

                                        ### 1️⃣ 认证层 (Keycloak/OIDC)

                                        **职责**：
                                        - **身份验证**：验证用户身份（用户名/密码、SSO、MFA）
                                        - **令牌颁发**：生成包含用户信息的 JWT 令牌
                                        - **全局角色管理**：定义跨应用的角色（如 `admin`、`user`）

                                        **Token 中包含的信息**：
                                        ```json
                                        {
                                          "sub": "user-123-uuid",           // 用户唯一标识
                                          "preferred_username": "zhangsan", // 用户名
                                          "email": "zhangsan@example.com",  // 邮箱
                                          "name": "张三",                    // 显示名称
                                          "roles": ["admin", "user"]       // 全局角色
                                        }
                                        ```

                                        **角色在这里定义**，而不是在 SharedProfile！

                                        ---

                                        ### 2️⃣ SharedProfile 层（用户偏好）

                                        **职责**：
                                        - 存储用户的**个人偏好设置**
                                        - 在多个应用之间**同步**这些偏好

                                        **存储内容**：
                                        | 字段 | 说明 | 示例 |
                                        |------|------|------|
                                        | AvatarUrl | 头像 URL | `https://...` |
                                        | DisplayName | 显示名称 | `张三` |
                                        | PreferredLanguage | 语言偏好 | `zh-CN` |
                                        | ThemePreference | 主题偏好 | `dark` |
                                        | Timezone | 时区 | `Asia/Shanghai` |
                                        | CustomFields | 自定义扩展 | `{"phone": "..."}` |

                                        **⚠️ 重要：SharedProfile 不存储角色！**
                                        角色是授权相关的，属于 OIDC 层。SharedProfile 只存储偏好设置。

                                        ---

                                        ### 3️⃣ 应用层（应用特定授权）

                                        **职责**：
                                        - 使用 OIDC 角色进行**基础授权**
                                        - 管理**应用特定的权限**和**资源访问控制**

                                        **应用可能需要的额外数据**：
                                        ```csharp
                                        // 应用自己的用户扩展表
                                        public class AppUser
                                        {
                                            public string UserId { get; set; }     // 来自 OIDC sub
                                            public List<string> AppRoles { get; set; }  // 应用特定角色
                                            public string Department { get; set; }      // 部门
                                            public bool IsActive { get; set; }          // 是否激活
                                            public DateTime JoinDate { get; set; }      // 加入时间
                                        }
                                        ```

                                        ---

                                        ## 🔑 关键问题解答

                                        ### Q1: Keycloak 和 SharedProfile 怎么关联？

                                        **流程**：
                                        ```
                                        用户登录
                                            │
                                            ▼
                                        ┌─────────────────┐
                                        │ 1. Keycloak 认证 │  ← 验证身份，返回 Token
                                        └────────┬────────┘
                                                 │ Token 包含 sub (用户ID), roles, email 等
                                                 ▼
                                        ┌─────────────────┐
                                        │ 2. 应用获取用户  │  ← ICurrentUser 解析 Token
                                        │    基本信息     │
                                        └────────┬────────┘
                                                 │ 使用 sub (用户ID) 作为关联键
                                                 ▼
                                        ┌─────────────────┐
                                        │ 3. 获取/创建    │  ← SharedProfile API
                                        │    SharedProfile│     如果不存在则自动创建
                                        └────────┬────────┘
                                                 │
                                                 ▼
                                            应用正常使用
                                        ```

                                        **关联键**：`sub` (用户ID) 是连接 Keycloak 和 SharedProfile 的**唯一标识**。

                                        ---

                                        ### Q2: 新用户首次登录，SharedProfile 里没有数据怎么办？

                                        **答案：自动创建！**

                                        当用户首次登录时，系统应该：
                                        1. 从 Token 获取 `sub` (用户ID)
                                        2. 尝试从 SharedProfile API 获取数据
                                        3. 如果不存在，**自动创建**初始 Profile

                                        ```csharp
                                        // 在登录成功后
                                        var profile = await SharedProfileService.GetOrCreateAsync(
                                            userId: currentUser.UserId,
                                            defaults: new SharedProfile
                                            {
                                                DisplayName = currentUser.DisplayName ?? currentUser.Email,
                                                PreferredLanguage = "zh-CN",
                                                ThemePreference = "system"
                                            }
                                        );
                                        ```

                                        ---

                                        ### Q3: 应用特定的权限在哪里管理？

                                        **答案：在应用自己的数据库！**

                                        **层次分离**：
                                        | 层 | 负责内容 | 存储位置 |
                                        |----|---------|---------|
                                        | Keycloak | 全局角色 (`admin`, `user`) | Keycloak 数据库 |
                                        | SharedProfile | 用户偏好 (头像、主题) | SharedProfile API |
                                        | 应用 | 应用特定权限 | 应用自己的数据库 |

                                        **示例：应用特定角色**
                                        ```csharp
                                        // 应用 A：项目管理系统
                                        public class ProjectUser
                                        {
                                            public string UserId { get; set; }
                                            public string ProjectRole { get; set; }  // "ProjectManager", "Developer", "Viewer"
                                        }

                                        // 应用 B：文档系统
                                        public class DocUser
                                        {
                                            public string UserId { get; set; }
                                            public List<string> FolderPermissions { get; set; }  // 可访问的文件夹
                                        }
                                        ```

                                        ---

                                        ### Q4: 全局角色 vs 应用角色

                                        | 类型 | 定义位置 | 适用范围 | 示例 |
                                        |------|---------|---------|------|
                                        | 全局角色 | Keycloak | 所有应用 | `admin`, `user` |
                                        | 应用角色 | 应用数据库 | 单个应用 | `project-manager`, `editor` |

                                        **使用示例**：
                                        ```csharp
                                        // 检查全局角色（来自 Token）
                                        if (CurrentUser.IsInRole("admin"))
                                        {
                                            // 全局管理员权限
                                        }

                                        // 检查应用角色（来自应用数据库）
                                        var appUser = await AppUserService.GetAsync(CurrentUser.UserId);
                                        if (appUser.ProjectRole == "ProjectManager")
                                        {
                                            // 项目管理员权限
                                        }
                                        ```

                                        ---

                                        ## 快速开始指南

                                        ### 步骤 1: 启动基础服务

                                        ```bash
                                        # 启动 Keycloak 和 SharedProfile API
                                        ./nx identity demo start

                                        # 服务地址:
                                        # - Keycloak: http://localhost:5088 (管理员: demo/demo)
                                        # - SharedProfile API: http://localhost:5199
                                        ```

                                        ### 步骤 2: 配置应用

                                        **appsettings.json**:
                                        ```json
                                        {
                                          "Identity": {
                                            "UseMock": false,
                                            "Authority": "http://localhost:5088/realms/brinorex-demo",
                                            "ClientId": "brinorex-workbench",
                                            "SharedProfileApi": "http://localhost:5199/api/shared-profiles"
                                          }
                                        }
                                        ```

                                        **Program.cs**:
                                        ```csharp
                                        var config = builder.Configuration.GetSection("Identity");
                                        var useMock = config.GetValue<bool>("UseMock");

                                        if (useMock)
                                        {
                                            builder.Services.AddBrinoRexIdentityBuiltin();
                                        }
                                        else
                                        {
                                            builder.Services.AddBrinoRexIdentity(options =>
                                            {
                                                options.UseKeycloak(config["Authority"]!, config["ClientId"]!);
                                                options.SharedProfile = new SharedProfileOptions
                                                {
                                                    Enabled = true,
                                                    ApiEndpoint = config["SharedProfileApi"]!,
                                                    AutoCreateOnLogin = true  // 首次登录自动创建
                                                };
                                            });
                                        }
                                        ```

                                        ### 步骤 3: 添加认证回调页面

                                        创建 `Pages/Authentication.razor`:
                                        ```razor
                                        @page "/authentication/{action}"
                                        @using Microsoft.AspNetCore.Components.WebAssembly.Authentication
                                        <RemoteAuthenticatorView Action="@Action" />

                                        @code {
                                            [Parameter] public string? Action { get; set; }
                                        }
                                        ```

                                        ### 步骤 4: 在 index.html 添加脚本

                                        ```html
                                        <script src="_content/Microsoft.AspNetCore.Components.WebAssembly.Authentication/AuthenticationService.js"></script>
                                        ```

                                        ### 步骤 5: 使用组件

                                        ```razor
                                        @* 登录按钮 *@
                                        <SxLoginButton />

                                        @* 权限保护 *@
                                        <SxAuthGuard Roles="@(new[]{"admin"})">
                                            <ChildContent>只有管理员可见</ChildContent>
                                            <UnauthorizedContent>无权限</UnauthorizedContent>
                                        </SxAuthGuard>

                                        @* 用户信息栏 *@
                                        <SxIdentityUserBar />
                                        ```

                                        ---

                                        ## Token 与组织数据架构

                                        ### Token 内容策略

                                        Token 应保持精简，只包含认证和授权所需的核心数据：

                                        | 数据类型 | 存放位置 | 理由 |
                                        |----------|----------|------|
                                        | 用户基本信息 (sub, name, email) | Token | OIDC 标准，必需 |
                                        | 全局角色 (Realm Roles) | Token | 频繁使用，避免每次请求 API |
                                        | 应用角色 (Client Roles) | Token | Keycloak 自动只含当前应用角色 |
                                        | 当前组织 ID | Token | 每次请求都需要 |
                                        | 组织列表/详情 | API 获取 | 数据量可能大 |
                                        | 用户偏好 | API 获取 | 分层存储，按需获取 |

                                        **原则**：Token 小而快，API 获取大而全。

                                        ### 多组织架构

                                        用户可属于多个组织，通过 `SxTenantSwitcher` 切换当前上下文：

                                        ```
                                        1. 用户登录 → Token 包含默认组织 ID
                                        2. 切换组织 → UI 调用 ITenantContext.SwitchTenantAsync()
                                        3. API 请求 → 自动附加 X-Organization-Id Header
                                        4. 后端验证 → 检查用户是否属于该组织
                                        ```

                                        ### 多应用角色 (Keycloak Client Roles)

                                        不同应用可以有不同的角色定义，Keycloak 原生支持：

                                        ```
                                        Keycloak Realm: my-company
                                        ├── Realm Roles (全局): admin, user
                                        ├── Client: cms-app
                                        │   └── Client Roles: editor, publisher
                                        └── Client: crm-app
                                            └── Client Roles: sales, support
                                        ```

                                        用户登录 CMS 时，Token 只包含 CMS 的 Client Roles，无需额外配置。

                                        ### 内外部用户区分

                                        同一 Keycloak Realm，通过 Groups 区分用户类型：

                                        ```
                                        Groups
                                        ├── internal-users/ (内部员工)
                                        └── external-users/ (外部客户)

                                        Client Access Policy:
                                        ├── internal-portal → 只允许 internal-users
                                        └── customer-portal → 只允许 external-users
                                        ```

                                        ### 层级用户偏好

                                        偏好支持三级继承：`/` → `/group` → `/app`

                                        ```
                                        / (全局默认)
                                        └── /devtools (组级共享)
                                            └── /devtools/ide (应用专属)

                                        继承规则：子级未设置的值继承父级，设置的值覆盖父级
                                        ```

                                        """;

    /// <summary>
    /// Markdown guide to the SharedProfile layer, shown on the SharedProfile tab. The same
    /// raw-literal indentation rule applies, and the text is plain data with no interpolation, so
    /// braces inside the code samples need no escaping.
    /// </summary>
    private string _sharedProfileDocs = """

                                        # SharedProfile 系统详解

                                        ## ⚠️ 重要概念澄清

                                        **SharedProfile 只存储用户偏好，不存储角色/权限！**

                                        | 存储位置 | 存储内容 | 示例 |
                                        |---------|---------|------|
                                        | **Keycloak** | 身份 + 全局角色 | `admin`, `user`, `manager` |
                                        | **SharedProfile** | 用户偏好设置 | 头像、主题、语言、时区 |
                                        | **应用数据库** | 应用特定数据 | 部门、项目权限、应用角色 |

                                        ---

                                        ## 与 Keycloak 的关系

                                        ### 数据流程

                                        ```
                                        ┌─────────────┐        ┌─────────────┐        ┌─────────────┐
                                        │   用户登录   │──1──▶│  Keycloak   │──2──▶│   应用收到   │
                                        │             │        │   认证      │        │   Token     │
                                        └─────────────┘        └─────────────┘        └──────┬──────┘
                                                                                              │
                                                               Token 内容:                     │
                                                               - sub: "user-123"             │
                                                               - roles: ["admin"]            │
                                                               - email: "..."                │
                                                                                              ▼
                                                                                      ┌──────────────┐
                                                                                  3   │ 用 sub 查询   │
                                                                                      │ SharedProfile │
                                                                                      └──────┬───────┘
                                                                                             │
                                                               SharedProfile 内容:            ▼
                                                               - userId: "user-123"   ┌──────────────┐
                                                               - avatar: "https://..." │ 返回用户偏好 │
                                                               - theme: "dark"        │ （无角色！）  │
                                                               - language: "zh-CN"    └──────────────┘
                                        ```

                                        ### 关联键：`sub` (用户ID)

                                        - Keycloak Token 中的 `sub` 是用户唯一标识
                                        - SharedProfile 使用相同的 `sub` 作为 `UserId`
                                        - 两者通过 `sub` 关联，但数据完全独立

                                        ---

                                        ## 首次登录自动创建

                                        当用户首次登录时，如果 SharedProfile 中没有数据：

                                        ```csharp
                                        // 系统自动执行
                                        protected override async Task OnAfterLoginAsync()
                                        {
                                            var userId = CurrentUser.UserId;  // 来自 Token 的 sub

                                            // 尝试获取现有 Profile
                                            var profile = await SharedProfileService.GetAsync(userId);

                                            if (profile == null)
                                            {
                                                // 首次登录，创建初始 Profile
                                                await SharedProfileService.CreateAsync(new SharedProfile
                                                {
                                                    UserId = userId,
                                                    DisplayName = CurrentUser.DisplayName ?? CurrentUser.Email,
                                                    // 从 Token 获取头像（如果有）
                                                    AvatarUrl = CurrentUser.AvatarUrl,
                                                    // 默认偏好
                                                    PreferredLanguage = "zh-CN",
                                                    ThemePreference = "system",
                                                    Timezone = "Asia/Shanghai"
                                                });
                                            }
                                        }
                                        ```

                                        **配置启用自动创建**：
                                        ```csharp
                                        options.SharedProfile = new SharedProfileOptions
                                        {
                                            AutoCreateOnLogin = true,  // 启用自动创建
                                            DefaultLanguage = "zh-CN",
                                            DefaultTheme = "system"
                                        };
                                        ```

                                        ---

                                        ## 数据模型

                                        ### 标准字段

                                        | 字段 | 类型 | 说明 |
                                        |------|------|------|
                                        | `UserId` | string | 用户唯一标识（来自 OIDC `sub`）|
                                        | `AvatarUrl` | string? | 头像 URL |
                                        | `DisplayName` | string? | 显示名称 |
                                        | `PreferredLanguage` | string? | 语言（`zh-CN`、`en-US`）|
                                        | `ThemePreference` | string? | 主题（`light`、`dark`、`system`）|
                                        | `Timezone` | string? | 时区（`Asia/Shanghai`）|
                                        | `CustomFields` | Dictionary | 扩展字段 |

                                        ### 自定义扩展字段

                                        可以存储额外的偏好数据（但不是角色！）：

                                        ```csharp
                                        // 存储自定义偏好
                                        await profileService.UpdateFieldAsync("notificationEmail", true);
                                        await profileService.UpdateFieldAsync("fontSize", "large");

                                        // 读取
                                        var fontSize = profileService.GetField<string>("fontSize");
                                        ```

                                        ---

                                        ## 授权分层设计

                                        ### 层次结构

                                        ```
                                        ┌─────────────────────────────────────────────────────────────┐
                                        │                      应用层授权                              │
                                        │                                                             │
                                        │  ┌─────────────────┐  ┌─────────────────────────────────┐  │
                                        │  │ 基于 OIDC 角色   │  │        应用特定授权               │  │
                                        │  │                 │  │                                 │  │
                                        │  │ if (IsInRole    │  │ // 应用自己的用户表              │  │
                                        │  │   ("admin"))   │  │ var appUser = await             │  │
                                        │  │                 │  │   AppUserRepo.GetAsync(userId); │  │
                                        │  │ // 全局管理员   │  │                                 │  │
                                        │  │ // 权限        │  │ if (appUser.CanEditProject)     │  │
                                        │  └─────────────────┘  │ // 应用特定权限                 │  │
                                        │                       └─────────────────────────────────┘  │
                                        └─────────────────────────────────────────────────────────────┘
                                                                      │
                                                                      │ 使用 UserId 查询偏好
                                                                      ▼
                                        ┌─────────────────────────────────────────────────────────────┐
                                        │                    SharedProfile 层                          │
                                        │                                                             │
                                        │   只存储偏好设置，不参与授权决策                               │
                                        │   - 头像、主题、语言、时区                                    │
                                        │                                                             │
                                        └─────────────────────────────────────────────────────────────┘
                                                                      │
                                                                      │ 使用 sub 作为关联键
                                                                      ▼
                                        ┌─────────────────────────────────────────────────────────────┐
                                        │                     Keycloak 层                              │
                                        │                                                             │
                                        │   身份验证 + 全局角色                                         │
                                        │   - Token: { sub, roles, email, name }                      │
                                        │                                                             │
                                        └─────────────────────────────────────────────────────────────┘
                                        ```

                                        ### 应用特定授权示例

                                        如果应用需要更细粒度的权限控制，应该在应用自己的数据库中管理：

                                        ```csharp
                                        // 应用的用户扩展表
                                        public class AppUser
                                        {
                                            public string UserId { get; set; }        // 来自 OIDC sub
                                            public string Department { get; set; }    // 部门
                                            public List<string> ProjectIds { get; set; }  // 可访问的项目
                                            public bool CanApprove { get; set; }      // 审批权限
                                            public DateTime JoinDate { get; set; }    // 加入时间
                                        }

                                        // 在应用中使用
                                        public class ProjectService
                                        {
                                            public async Task<bool> CanEditProjectAsync(string userId, string projectId)
                                            {
                                                // 1. 检查全局角色（来自 Keycloak）
                                                if (_currentUser.IsInRole("admin"))
                                                    return true;

                                                // 2. 检查应用特定权限（来自应用数据库）
                                                var appUser = await _appUserRepo.GetAsync(userId);
                                                return appUser?.ProjectIds?.Contains(projectId) ?? false;
                                            }
                                        }
                                        ```

                                        ---

                                        ## 生产环境配置

                                        ### 1. 数据库设置

                                        当前 Demo 使用内存存储，生产需要持久化：

                                        ```csharp
                                        // SharedProfileDbContext.cs
                                        public class SharedProfileDbContext : DbContext
                                        {
                                            public DbSet<SharedProfileEntity> Profiles { get; set; }

                                            protected override void OnModelCreating(ModelBuilder builder)
                                            {
                                                builder.Entity<SharedProfileEntity>(e =>
                                                {
                                                    e.HasKey(p => p.UserId);
                                                    e.Property(p => p.UserId).HasMaxLength(256);
                                                    e.Property(p => p.DisplayName).HasMaxLength(256);
                                                    e.Property(p => p.CustomFields).HasColumnType("jsonb");
                                                });
                                            }
                                        }
                                        ```

                                        ### 2. API 安全（待实现）

                                        ```csharp
                                        // 验证请求者身份
                                        [Authorize]
                                        public class SharedProfileController : ControllerBase
                                        {
                                            [HttpGet("{userId}")]
                                            public async Task<IActionResult> Get(string userId)
                                            {
                                                // 只能获取自己的 Profile，或 admin 可以获取所有
                                                var currentUserId = User.FindFirst("sub")?.Value;
                                                if (userId != currentUserId && !User.IsInRole("admin"))
                                                    return Forbid();

                                                return Ok(await _service.GetAsync(userId));
                                            }
                                        }
                                        ```

                                        ### 3. 配置选项

                                        ```csharp
                                        options.SharedProfile = new SharedProfileOptions
                                        {
                                            Enabled = true,
                                            ApiEndpoint = "http://localhost:5199/api/shared-profiles",

                                            // 登录时自动同步/创建
                                            SyncOnLogin = true,
                                            AutoCreateOnLogin = true,

                                            // 默认值
                                            DefaultLanguage = "zh-CN",
                                            DefaultTheme = "system",
                                            DefaultTimezone = "Asia/Shanghai",

                                            // 冲突解决
                                            ConflictResolution = ConflictResolution.LastWriteWins,

                                            // 管理功能
                                            EnableAdmin = true
                                        };
                                        ```

                                        ---

                                        ## API 端点

                                        | 方法 | 端点 | 说明 | 权限 |
                                        |------|------|------|------|
                                        | GET | `/api/shared-profiles/{userId}` | 获取 Profile | 本人或 Admin |
                                        | PATCH | `/api/shared-profiles/{userId}` | 部分更新 | 本人或 Admin |
                                        | PUT | `/api/shared-profiles/{userId}` | 完整替换 | 本人或 Admin |
                                        | DELETE | `/api/shared-profiles/{userId}` | 删除 | Admin |
                                        | GET | `/api/shared-profiles` | 列表 | Admin |

                                        ---

                                        ## 使用示例

                                        ### 获取当前用户偏好

                                        ```csharp
                                        @inject ISharedProfileService ProfileService

                                        @code {
                                            private SharedProfile? _profile;

                                            protected override async Task OnInitializedAsync()
                                            {
                                                _profile = await ProfileService.GetSharedProfileAsync();

                                                // 应用主题偏好
                                                if (_profile?.ThemePreference == "dark")
                                                {
                                                    await ThemeService.SetDarkModeAsync();
                                                }
                                            }
                                        }
                                        ```

                                        ### 更新偏好设置

                                        ```csharp
                                        // 用户在设置页面修改
                                        await ProfileService.UpdateFieldAsync("themePreference", "dark");
                                        await ProfileService.UpdateFieldAsync("preferredLanguage", "en-US");
                                        ```

                                        """;

    /// <summary>
    /// Builds the whole page by hand instead of from Razor markup. Sequence numbers follow source
    /// position rather than run-time order, so the diff can pair frames across renders. Ranges are
    /// split as follows: 0–14 for the frame, 15–255 for the overview tab, 256–276 for the two docs
    /// tabs and the whitespace between tabs, 277–387 for the components tab, and 388–389 for the
    /// trailing style block.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The page header is a closed component with two fixed parameters, so it always occupies
        // sequences 0 to 2 and never changes between renders.
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "BrinoRex.Identity");
        builder.AddComponentParameter(2, "Description", "Authentication, authorization, and user management for Blazor applications.");
        builder.CloseComponent();
        // Whitespace markup reproduces the gaps that Razor would emit between sibling elements.
        // Removing it can change spacing between inline content but not structure.
        builder.AddMarkupContent(3, "\n\n");
        // SxSection and the SxPageBox inside it both receive Fill set to true, so the tab area can
        // stretch down the chain of containers.
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.ExtraLarge);
        builder.AddComponentParameter(6, "Fill", true);
        // Each level of nesting is a RenderFragment lambda that receives its own builder (section,
        // box, tabs, panel). The inner content is written only when the parent component renders
        // that fragment, not while this method runs.
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.ExtraLarge);
            section.AddAttribute(11, "ChildContent", (RenderFragment)(box =>
            {
                // SxTabs receives its panels through a single ChildContent fragment. The order in
                // which the four panels are written below is the order in which they are emitted
                // as children.
                box.OpenComponent<SxTabs>(12);
                box.AddComponentParameter(13, "Style", "width: 100%;");
                box.AddAttribute(14, "ChildContent", (RenderFragment)(tabs =>
                {
                    // The overview helper claims sequences 15 to 255, so the first number used
                    // after it here is 256.
                    RenderOverviewPanel(tabs);
                    // Sequences 256, 266 and 276 separate the tabs and sit between the helper
                    // ranges on purpose, so each tab block keeps its own unbroken range.
                    tabs.AddMarkupContent(256, "\n\n            ");

                    // The Configuration tab uses sequences 257 to 265: the panel, a docs-content
                    // wrapper div, and a markdown viewer fed by the guide field.
                    tabs.OpenComponent<SxTabPanel>(257);
                    tabs.AddComponentParameter(258, "Id", "configuration");
                    tabs.AddComponentParameter(259, "Label", "Configuration");
                    tabs.AddComponentParameter(260, "ContentPadding", "var(--sx-spacing-lg) 0");
                    tabs.AddAttribute(261, "ChildContent", (RenderFragment)(panel =>
                    {
                        panel.OpenElement(262, "div");
                        panel.AddAttribute(263, "class", "docs-content");
                        panel.OpenComponent<SxMarkdownViewer>(264);
                        // The field is passed by reference to a string that never changes, so the
                        // viewer gets the same value on every render.
                        panel.AddComponentParameter(265, "Value", _configurationDocs);
                        panel.CloseComponent();
                        panel.CloseElement();
                    }));
                    tabs.CloseComponent();
                    tabs.AddMarkupContent(266, "\n\n            ");

                    // Built like the Configuration tab but with its own range, 267 to 275, and the
                    // SharedProfile guide as its value.
                    tabs.OpenComponent<SxTabPanel>(267);
                    tabs.AddComponentParameter(268, "Id", "sharedprofile");
                    tabs.AddComponentParameter(269, "Label", "SharedProfile");
                    tabs.AddComponentParameter(270, "ContentPadding", "var(--sx-spacing-lg) 0");
                    tabs.AddAttribute(271, "ChildContent", (RenderFragment)(panel =>
                    {
                        panel.OpenElement(272, "div");
                        panel.AddAttribute(273, "class", "docs-content");
                        panel.OpenComponent<SxMarkdownViewer>(274);
                        panel.AddComponentParameter(275, "Value", _sharedProfileDocs);
                        panel.CloseComponent();
                        panel.CloseElement();
                    }));
                    tabs.CloseComponent();
                    tabs.AddMarkupContent(276, "\n\n            ");

                    // The components helper starts at 277 and ends at 387, which leaves 388 and
                    // 389 for the closing markup written after the section.
                    RenderComponentsPanel(tabs);
                }));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(388, "\n\n\n");
        // Raw markup adds a style element after the section on every render. The demo-user-card
        // rules serve the clickable sample-user cards, and the docs-content rules format the
        // headings, code blocks and tables that SxMarkdownViewer produces inside the two guide
        // tabs.
        builder.AddMarkupContent(389, "<style>\n    .demo-user-card {\n        cursor: pointer;\n        transition: all 0.2s ease;\n    }\n\n    .demo-user-card:hover {\n        background: var(--sx-colorNeutralBackground3);\n        transform: translateX(4px);\n    }\n\n    .docs-content {\n        padding: var(--sx-spacing-lg) 0;\n        max-width: 900px;\n    }\n\n    .docs-content :deep(h1) {\n        font-size: 1.75rem;\n        margin-top: 0;\n    }\n\n    .docs-content :deep(h2) {\n        font-size: 1.4rem;\n        margin-top: 2rem;\n        padding-bottom: 0.5rem;\n        border-bottom: 1px solid var(--sx-colorNeutralStroke1);\n    }\n\n    .docs-content :deep(h3) {\n        font-size: 1.15rem;\n        margin-top: 1.5rem;\n    }\n\n    .docs-content :deep(pre) {\n        background: var(--sx-colorNeutralBackground3);\n        padding: 1rem;\n        border-radius: 6px;\n        overflow-x: auto;\n    }\n\n    .docs-content :deep(code) {\n        font-family: 'Cascadia Code', 'Fira Code', monospace;\n        font-size: 0.9em;\n    }\n\n    .docs-content :deep(table) {\n        width: 100%;\n        border-collapse: collapse;\n        margin: 1rem 0;\n    }\n\n    .docs-content :deep(th),\n    .docs-content :deep(td) {\n        border: 1px solid var(--sx-colorNeutralStroke1);\n        padding: 0.5rem 0.75rem;\n        text-align: left;\n    }\n\n    .docs-content :deep(th) {\n        background: var(--sx-colorNeutralBackground3);\n    }\n</style>");
    }

    /// <summary>
    /// Writes the Overview tab panel (sequences 15–24) with a vertical stack of cards inside it.
    /// The cards take their ranges in order: user status 25–128, whitespace 129, configuration
    /// 130–193, and sample users 194–255.
    /// </summary>
    private void RenderOverviewPanel(RenderTreeBuilder tabs)
    {
        tabs.OpenComponent<SxTabPanel>(15);
        tabs.AddComponentParameter(16, "Id", "overview");
        tabs.AddComponentParameter(17, "Label", "Overview");
        tabs.AddComponentParameter(18, "ContentPadding", "var(--sx-spacing-lg) 0");
        tabs.AddAttribute(19, "ChildContent", (RenderFragment)(panel =>
        {
            panel.OpenComponent<SxStack>(20);
            panel.AddComponentParameter(21, "Orientation", StackOrientation.Vertical);
            panel.AddComponentParameter(22, "Gap", ControlSize.ExtraLarge);
            panel.AddComponentParameter(23, "Style", "padding: var(--sx-spacing-lg) 0;");
            panel.AddAttribute(24, "ChildContent", (RenderFragment)(stack =>
            {
                // The status and configuration cards are always rendered. Only the third card
                // depends on run-time state.
                RenderUserStatusCard(stack);
                stack.AddMarkupContent(129, "\n\n                    ");
                RenderConfigurationCard(stack);

                // The sample-user card appears only when the injected service is the built-in
                // implementation and the user is either signed out or in guest mode. With any
                // other service, or a real signed-in user, the card is left out entirely. The
                // pattern variable is used only for the IsGuestMode test.
                if (IdentityService is BuiltinIdentityService builtinService
                    && (!CurrentUser.IsAuthenticated || builtinService.IsGuestMode))
                {
                    RenderDemoUsersCard(stack);
                }
            }));
            panel.CloseComponent();
        }));
        tabs.CloseComponent();
    }

    /// <summary>
    /// Writes the "Current User Status" card, which has two mutually exclusive branches. Signed in:
    /// avatar, details and a logout button (sequences 32–120). Signed out: a single hint text
    /// (121–128). Because the branches use different sequence numbers, the diff replaces one
    /// subtree with the other instead of trying to patch it.
    /// </summary>
    private void RenderUserStatusCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxCard>(25);
        // CardHeader(27, …) returns a fragment that, when rendered, writes typography at 27
        // through 30. That is why the card's ChildContent attribute starts at 31.
        builder.AddAttribute(26, "Header", CardHeader(27, "Current User Status"));
        builder.AddAttribute(31, "ChildContent", (RenderFragment)(card =>
        {
            // The branch is read on each render, so a Changed event followed by a re-render is
            // enough to flip the card between the two branches.
            if (CurrentUser.IsAuthenticated)
            {
                card.OpenComponent<SxStack>(32);
                card.AddComponentParameter(33, "Orientation", StackOrientation.Horizontal);
                card.AddComponentParameter(34, "Gap", ControlSize.Large);
                card.AddComponentParameter(35, "VerticalAlignment", VerticalAlignment.Center);
                card.AddAttribute(36, "ChildContent", (RenderFragment)(row =>
                {
                    // Src and Name are passed as they come from CurrentUser. How SxAvatar handles
                    // a missing avatar URL is up to that component.
                    row.OpenComponent<SxAvatar>(37);
                    row.AddComponentParameter(38, "Src", CurrentUser.AvatarUrl);
                    row.AddComponentParameter(39, "Name", CurrentUser.DisplayName);
                    row.AddComponentParameter(40, "Size", ControlSize.ExtraLarge);
                    row.CloseComponent();
                    row.AddMarkupContent(41, "\n                                    ");
                    row.OpenComponent<SxStack>(42);
                    row.AddComponentParameter(43, "Orientation", StackOrientation.Vertical);
                    row.AddComponentParameter(44, "Gap", ControlSize.Medium);
                    // The method group is cast straight to RenderFragment. RenderUserDetails
                    // therefore runs inside the vertical stack and uses sequences 46 to 106 with
                    // its own builder.
                    row.AddAttribute(45, "ChildContent", (RenderFragment)RenderUserDetails);
                    row.CloseComponent();
                }));
                card.CloseComponent();
                // Between 107 and 110 no sequences are used, which keeps the numbering after the
                // details range clear of it. The divider and button that follow use 111 to 120.
                card.AddMarkupContent(110, "\n                                ");
                card.OpenComponent<SxDivider>(111);
                card.AddComponentParameter(112, "Style", "margin: var(--sx-spacing-lg) 0;");
                card.CloseComponent();
                card.AddMarkupContent(113, "\n                                ");
                card.OpenComponent<SxButton>(114);
                card.AddComponentParameter(115, "Appearance", ButtonAppearance.Outline);
                // EventCallback.Factory.Create with this as receiver makes the framework re-render
                // the page after HandleLogout's task completes. The Changed subscription also
                // re-renders when the user state changes.
                card.AddComponentParameter(116, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleLogout));
                card.AddAttribute(117, "ChildContent", (RenderFragment)(button =>
                {
                    button.OpenComponent<SxIcon>(118);
                    button.AddComponentParameter(119, "Name", "right-from-bracket");
                    button.CloseComponent();
                    button.AddMarkupContent(120, "\n                                    Logout\n                                ");
                }));
                card.CloseComponent();
            }
            else
            {
                // When signed out, the card shows only a hint pointing to the Login button or the
                // sample-user card. That card is rendered only when the built-in service is
                // active.
                card.OpenComponent<SxStack>(121);
                card.AddComponentParameter(122, "Orientation", StackOrientation.Vertical);
                card.AddComponentParameter(123, "Gap", ControlSize.Large);
                card.AddAttribute(124, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxTypography>(125);
                    stack.AddComponentParameter(126, "Variant", TypographyVariant.Body1);
                    stack.AddAttribute(127, "ChildContent", (RenderFragment)(text =>
                        text.AddMarkupContent(128, "\n                                    You are not logged in. Use the Login button or select a demo user below.\n                                ")));
                    stack.CloseComponent();
                }));
                card.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Writes the name, the email and a set of labelled badge rows for the signed-in user. Each
    /// RenderText or RenderBadge call reserves four sequences, so a call at 46 uses 46 to 49 and
    /// the next number used is 50. The Roles row is always written, even when there are no roles,
    /// in which case only its label appears. The Groups row and the two client-role rows are
    /// written only when they have entries.
    /// </summary>
    private void RenderUserDetails(RenderTreeBuilder details)
    {
        // A null display name or email still produces the typography component, just with no text
        // inside it.
        RenderText(details, 46, TypographyVariant.Subtitle2, CurrentUser.DisplayName);
        details.AddMarkupContent(50, "\n                                        ");
        RenderText(details, 51, TypographyVariant.Body1, CurrentUser.Email);
        details.AddMarkupContent(55, "\n                                        ");

        details.OpenComponent<SxStack>(56);
        details.AddComponentParameter(57, "Orientation", StackOrientation.Horizontal);
        details.AddComponentParameter(58, "Gap", ControlSize.Medium);
        details.AddComponentParameter(59, "VerticalAlignment", VerticalAlignment.Center);
        details.AddAttribute(60, "ChildContent", (RenderFragment)(row =>
        {
            RenderText(row, 61, TypographyVariant.Caption1, "Roles:");
            // Every badge in this loop uses sequence 65. Blazor allows sibling frames with the
            // same sequence and, without keys, matches them by position, so adding or removing a
            // role updates the badges after that position in place.
            foreach (var role in CurrentUser.Roles)
            {
                RenderBadge(row, 65, BadgeAppearance.Brand, role);
            }
        }));
        details.CloseComponent();

        // The Groups row uses sequences 69 to 81 and is skipped entirely when the collection is
        // empty, so no empty "Groups:" label appears.
        if (CurrentUser.Groups.Count > 0)
        {
            details.OpenComponent<SxStack>(69);
            details.AddComponentParameter(70, "Orientation", StackOrientation.Horizontal);
            details.AddComponentParameter(71, "Gap", ControlSize.Medium);
            details.AddComponentParameter(72, "VerticalAlignment", VerticalAlignment.Center);
            details.AddAttribute(73, "ChildContent", (RenderFragment)(row =>
            {
                RenderText(row, 74, TypographyVariant.Caption1, "Groups:");
                foreach (var group in CurrentUser.Groups)
                {
                    RenderBadge(row, 78, BadgeAppearance.Informative, group);
                }
            }));
            details.CloseComponent();
        }

        // Client roles are looked up by two fixed client id strings. Both lists are fetched before
        // either is rendered, and each feeds its own conditional row with its own badge colour.
        var devtoolsRoles = CurrentUser.GetClientRoles("role-set-devtools");
        var adminRoles = CurrentUser.GetClientRoles("role-set-admin");

        // The DevTools row (82–95) and the Admin row (96–106) add flex-wrap so that long role
        // lists wrap inside the narrow details column.
        if (devtoolsRoles.Count > 0)
        {
            details.OpenComponent<SxStack>(82);
            details.AddComponentParameter(83, "Orientation", StackOrientation.Horizontal);
            details.AddComponentParameter(84, "Gap", ControlSize.Medium);
            details.AddComponentParameter(85, "VerticalAlignment", VerticalAlignment.Center);
            details.AddComponentParameter(86, "Style", "flex-wrap: wrap;");
            details.AddAttribute(87, "ChildContent", (RenderFragment)(row =>
            {
                RenderText(row, 88, TypographyVariant.Caption1, "DevTools:");
                foreach (var role in devtoolsRoles)
                {
                    RenderBadge(row, 92, BadgeAppearance.Success, role);
                }
            }));
            details.CloseComponent();
        }

        if (adminRoles.Count > 0)
        {
            details.OpenComponent<SxStack>(96);
            details.AddComponentParameter(97, "Orientation", StackOrientation.Horizontal);
            details.AddComponentParameter(98, "Gap", ControlSize.Medium);
            details.AddComponentParameter(99, "VerticalAlignment", VerticalAlignment.Center);
            details.AddComponentParameter(100, "Style", "flex-wrap: wrap;");
            details.AddAttribute(101, "ChildContent", (RenderFragment)(row =>
            {
                RenderText(row, 102, TypographyVariant.Caption1, "Admin:");
                foreach (var role in adminRoles)
                {
                    RenderBadge(row, 106, BadgeAppearance.Danger, role);
                }
            }));
            details.CloseComponent();
        }
    }

    /// <summary>
    /// Writes the "Current Configuration" card from IdentityOptions: the authentication mode, the
    /// OpenID Connect authority and client id when present, and the SharedProfile switch. It uses
    /// sequences 130 to 193, with the header at 132–135 and the content starting at 136.
    /// </summary>
    private void RenderConfigurationCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxCard>(130);
        builder.AddAttribute(131, "Header", CardHeader(132, "Current Configuration"));
        builder.AddAttribute(136, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxStack>(137);
            card.AddComponentParameter(138, "Orientation", StackOrientation.Vertical);
            card.AddComponentParameter(139, "Gap", ControlSize.Medium);
            card.AddAttribute(140, "ChildContent", (RenderFragment)(list =>
            {
                list.OpenComponent<SxStack>(141);
                list.AddComponentParameter(142, "Orientation", StackOrientation.Horizontal);
                list.AddComponentParameter(143, "Gap", ControlSize.Medium);
                list.AddAttribute(144, "ChildContent", (RenderFragment)(row =>
                {
                    RenderText(row, 145, TypographyVariant.Body1Strong, "Authentication Mode:");
                    row.AddMarkupContent(149, "\n                                    ");
                    // The mode badge is green only for OpenIdConnect and outlined for every other
                    // mode. Its text is the enum member name from ToString, so renaming a member
                    // changes the label shown.
                    RenderBadge(row, 150,
                        IdentityOptions.Mode == AuthenticationMode.OpenIdConnect ? BadgeAppearance.Success : BadgeAppearance.Outline,
                        IdentityOptions.Mode.ToString());
                }));
                list.CloseComponent();

                // The Authority and Client ID rows (154–180) appear only when OpenIdConnect
                // options exist. Inside the lambdas the property is read again at render time
                // rather than captured, and the null check is repeated there.
                if (IdentityOptions.OpenIdConnect != null)
                {
                    list.OpenComponent<SxStack>(154);
                    list.AddComponentParameter(155, "Orientation", StackOrientation.Horizontal);
                    list.AddComponentParameter(156, "Gap", ControlSize.Medium);
                    list.AddAttribute(157, "ChildContent", (RenderFragment)(row =>
                    {
                        RenderText(row, 158, TypographyVariant.Body1Strong, "Authority:");
                        row.AddMarkupContent(162, "\n                                        ");
                        RenderText(row, 163, TypographyVariant.Body1, IdentityOptions.OpenIdConnect.Authority);
                    }));
                    list.CloseComponent();
                    list.AddMarkupContent(167, "\n                                    ");
                    list.OpenComponent<SxStack>(168);
                    list.AddComponentParameter(169, "Orientation", StackOrientation.Horizontal);
                    list.AddComponentParameter(170, "Gap", ControlSize.Medium);
                    list.AddAttribute(171, "ChildContent", (RenderFragment)(row =>
                    {
                        RenderText(row, 172, TypographyVariant.Body1Strong, "Client ID:");
                        row.AddMarkupContent(176, "\n                                        ");
                        RenderText(row, 177, TypographyVariant.Body1, IdentityOptions.OpenIdConnect.ClientId);
                    }));
                    list.CloseComponent();
                }

                list.OpenComponent<SxStack>(181);
                list.AddComponentParameter(182, "Orientation", StackOrientation.Horizontal);
                list.AddComponentParameter(183, "Gap", ControlSize.Medium);
                list.AddAttribute(184, "ChildContent", (RenderFragment)(row =>
                {
                    // A missing SharedProfile options object is treated the same as Enabled being
                    // false, so a configuration without that section shows a "Disabled" outline
                    // badge instead of failing.
                    var sharedProfileEnabled = IdentityOptions.SharedProfile?.Enabled ?? false;
                    RenderText(row, 185, TypographyVariant.Body1Strong, "SharedProfile:");
                    row.AddMarkupContent(189, "\n                                ");
                    RenderBadge(row, 190,
                        sharedProfileEnabled ? BadgeAppearance.Success : BadgeAppearance.Outline,
                        sharedProfileEnabled ? "Enabled" : "Disabled");
                }));
                list.CloseComponent();
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Writes the sample-user card (194–255) with one clickable inner card per entry returned by
    /// DemoUsers.GetAll(). All inner cards share sequences 205 to 208 and are matched by position
    /// across renders.
    /// </summary>
    private void RenderDemoUsersCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxCard>(194);
        builder.AddAttribute(195, "Header", CardHeader(196, "Demo Users (Mock Mode)"));
        builder.AddAttribute(200, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxStack>(201);
            card.AddComponentParameter(202, "Orientation", StackOrientation.Vertical);
            card.AddComponentParameter(203, "Gap", ControlSize.Large);
            card.AddAttribute(204, "ChildContent", (RenderFragment)(list =>
            {
                // GetAll is called on every render, so the list shown always matches what the
                // static source returns at that moment. An empty result leaves an empty stack
                // under the header.
                foreach (var user in DemoUsers.GetAll())
                {
                    list.OpenComponent<SxCard>(205);
                    list.AddComponentParameter(206, "Class", "demo-user-card");
                    // The lambda captures the foreach variable. In C# each iteration gets its own
                    // variable, so each card signs in its own user rather than the last one. The
                    // callback is passed to SxCard as a component parameter named onclick.
                    list.AddComponentParameter(207, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => LoginAs(user)));
                    // The card body is delegated to the static RenderDemoUser, with the same user
                    // passed in, so the body needs no instance state.
                    list.AddAttribute(208, "ChildContent", (RenderFragment)(userCard => RenderDemoUser(userCard, user)));
                    list.CloseComponent();
                }
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Writes one sample user: avatar, name, email, a wrapping row of role and group badges, and an
    /// optional row of client-role badges. It uses sequences 209 to 255, the top of the overview
    /// range. Roles use outline badges, unlike the brand style in the live user card, so the two
    /// cards look different.
    /// </summary>
    private static void RenderDemoUser(RenderTreeBuilder builder, BuiltinUser user)
    {
        builder.OpenComponent<SxStack>(209);
        builder.AddComponentParameter(210, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(211, "Gap", ControlSize.Large);
        builder.AddComponentParameter(212, "VerticalAlignment", VerticalAlignment.Center);
        builder.AddAttribute(213, "ChildContent", (RenderFragment)(row =>
        {
            row.OpenComponent<SxAvatar>(214);
            row.AddComponentParameter(215, "Src", user.AvatarUrl);
            row.AddComponentParameter(216, "Name", user.DisplayName);
            row.AddComponentParameter(217, "Size", ControlSize.Large);
            row.CloseComponent();
            row.AddMarkupContent(218, "\n                                            ");
            row.OpenComponent<SxStack>(219);
            row.AddComponentParameter(220, "Orientation", StackOrientation.Vertical);
            row.AddComponentParameter(221, "Gap", ControlSize.ExtraSmall);
            row.AddAttribute(222, "ChildContent", (RenderFragment)(details =>
            {
                RenderText(details, 223, TypographyVariant.Body1Strong, user.DisplayName);
                details.AddMarkupContent(227, "\n                                                ");
                RenderText(details, 228, TypographyVariant.Caption1, user.Email);
                details.AddMarkupContent(232, "\n                                                ");

                details.OpenComponent<SxStack>(233);
                details.AddComponentParameter(234, "Orientation", StackOrientation.Horizontal);
                details.AddComponentParameter(235, "Gap", ControlSize.Medium);
                details.AddComponentParameter(236, "Style", "flex-wrap: wrap;");
                details.AddAttribute(237, "ChildContent", (RenderFragment)(badges =>
                {
                    // Roles and groups share one badge row and differ only by appearance. Role
                    // badges use sequence 238 and group badges use 242, so each loop keeps its own
                    // block of four.
                    foreach (var role in user.Roles)
                    {
                        RenderBadge(badges, 238, BadgeAppearance.Outline, role);
                    }

                    foreach (var group in user.Groups)
                    {
                        RenderBadge(badges, 242, BadgeAppearance.Informative, group);
                    }
                }));
                details.CloseComponent();

                // The client-role row is added only when the user has at least one client entry. A
                // client with an empty role list adds nothing to the row.
                if (user.ClientRoles.Count > 0)
                {
                    details.OpenComponent<SxStack>(246);
                    details.AddComponentParameter(247, "Orientation", StackOrientation.Horizontal);
                    details.AddComponentParameter(248, "Gap", ControlSize.Medium);
                    details.AddComponentParameter(249, "Style", "flex-wrap: wrap;");
                    details.AddAttribute(250, "ChildContent", (RenderFragment)(badges =>
                    {
                        // Each entry is deconstructed into a client id and its roles, and the
                        // loops flatten every client's roles into one row of green badges.
                        foreach (var (clientId, roles) in user.ClientRoles)
                        {
                            foreach (var role in roles)
                            {
                                badges.OpenComponent<SxBadge>(251);
                                badges.AddComponentParameter(252, "Appearance", BadgeAppearance.Success);
                                // Badges are written directly here rather than through
                                // RenderBadge, because they carry an extra Title parameter set to
                                // the client id, so a badge names which client its role belongs
                                // to.
                                badges.AddComponentParameter(253, "Title", clientId);
                                badges.AddAttribute(254, "ChildContent", (RenderFragment)(content => content.AddContent(255, role)));
                                badges.CloseComponent();
                            }
                        }
                    }));
                    details.CloseComponent();
                }
            }));
            row.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Writes the Components tab (277–387): a card of links to the module's component pages. Each
    /// link reserves twelve sequences through RenderComponentLink, and the whitespace between links
    /// uses the gap number after each block.
    /// </summary>
    private static void RenderComponentsPanel(RenderTreeBuilder tabs)
    {
        tabs.OpenComponent<SxTabPanel>(277);
        tabs.AddComponentParameter(278, "Id", "components");
        tabs.AddComponentParameter(279, "Label", "Components");
        tabs.AddComponentParameter(280, "ContentPadding", "var(--sx-spacing-lg) 0");
        tabs.AddAttribute(281, "ChildContent", (RenderFragment)(panel =>
        {
            panel.OpenComponent<SxStack>(282);
            panel.AddComponentParameter(283, "Orientation", StackOrientation.Vertical);
            panel.AddComponentParameter(284, "Gap", ControlSize.ExtraLarge);
            panel.AddComponentParameter(285, "Style", "padding: var(--sx-spacing-lg) 0;");
            panel.AddAttribute(286, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SxCard>(287);
                stack.AddAttribute(288, "Header", CardHeader(289, "Identity Components"));
                stack.AddAttribute(293, "ChildContent", (RenderFragment)(card =>
                {
                    card.OpenComponent<SxStack>(294);
                    card.AddComponentParameter(295, "Orientation", StackOrientation.Vertical);
                    card.AddComponentParameter(296, "Gap", ControlSize.Large);
                    card.AddAttribute(297, "ChildContent", (RenderFragment)(links =>
                    {
                        // These constants only copy the indentation from the generated markup.
                        // itemSpacing goes between an icon and its text, and itemEnd is appended
                        // to every description except the last one.
                        const string itemSpacing = "\n                                        ";
                        const string itemEnd = "\n                                    ";

                        // The first link starts at 298 and, through offsets 0 to 11, uses 298 to
                        // 309. The whitespace after it then takes 310, and the next link starts at
                        // 311. Each later base is 13 above the previous one: 324, 337, 350, 363,
                        // 376.
                        RenderComponentLink(links, 298, "/identity/login-button", "right-to-bracket", itemSpacing,
                            "<strong>SxLoginButton</strong> - Login button with dropdown menu" + itemEnd);
                        links.AddMarkupContent(310, "\n                                ");
                        RenderComponentLink(links, 311, "/identity/user-avatar", "user-circle", itemSpacing,
                            "<strong>SxUserAvatar</strong> - User avatar display" + itemEnd);
                        links.AddMarkupContent(323, "\n                                ");
                        RenderComponentLink(links, 324, "/identity/user-bar", "user", itemSpacing,
                            "<strong>SxIdentityUserBar</strong> - User information bar with actions" + itemEnd);
                        links.AddMarkupContent(336, "\n                                ");
                        RenderComponentLink(links, 337, "/identity/auth-guard", "shield", itemSpacing,
                            "<strong>SxAuthGuard</strong> - Role/permission-based content guard" + itemEnd);
                        links.AddMarkupContent(349, "\n                                ");
                        RenderComponentLink(links, 350, "/identity/tenant-switcher", "building", itemSpacing,
                            "<strong>SxTenantSwitcher</strong> - Multi-tenant organization switcher" + itemEnd);
                        links.AddMarkupContent(362, "\n                                ");
                        RenderComponentLink(links, 363, "/identity/shared-profile", "address-card", itemSpacing,
                            "<strong>SharedProfile</strong> - Cross-application profile sync" + itemEnd);
                        links.AddMarkupContent(375, "\n                            ");
                        // The last link passes its spacing and closing whitespace inline with
                        // different indentation, because it is the final item in the stack. Its
                        // range, 376 to 387, ends exactly where the outer closing markup at 388
                        // begins.
                        RenderComponentLink(links, 376, "/identity/preferences", "sliders", "\n                                    ",
                            "<strong>Preferences</strong> - Hierarchical user preferences\n                                ");
                    }));
                    card.CloseComponent();
                }));
                stack.CloseComponent();
            }));
            panel.CloseComponent();
        }));
        tabs.CloseComponent();
    }

    /// <summary>
    /// Writes an anchor that contains an icon and a description, using sequence to sequence+11. The
    /// description is inserted as raw markup, which is what makes the strong tags render as bold,
    /// so callers must pass well-formed HTML.
    /// </summary>
    private static void RenderComponentLink(RenderTreeBuilder builder, int sequence, string href, string icon, string spacing, string description)
    {
        builder.OpenComponent<SxAnchor>(sequence);
        builder.AddComponentParameter(sequence + 1, "Href", href);
        // Offsets +2 and +7 are the fragment attributes. The frames inside each fragment also use
        // offsets from the same base, so numbers never repeat within one link.
        builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(anchor =>
        {
            anchor.OpenComponent<SxStack>(sequence + 3);
            anchor.AddComponentParameter(sequence + 4, "Orientation", StackOrientation.Horizontal);
            anchor.AddComponentParameter(sequence + 5, "Gap", ControlSize.Medium);
            anchor.AddComponentParameter(sequence + 6, "VerticalAlignment", VerticalAlignment.Center);
            anchor.AddAttribute(sequence + 7, "ChildContent", (RenderFragment)(row =>
            {
                row.OpenComponent<SxIcon>(sequence + 8);
                row.AddComponentParameter(sequence + 9, "Name", icon);
                row.CloseComponent();
                // Spacing and description are two separate markup frames (+10 and +11), so the
                // whitespace can differ from one link to another without changing the description
                // text.
                row.AddMarkupContent(sequence + 10, spacing);
                row.AddMarkupContent(sequence + 11, description);
            }));
            anchor.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Returns a fragment instead of writing directly because SxCard takes its Header as a
    /// RenderFragment. Sequence and title are captured, and the text is written when the card
    /// renders the header. The caller still has to reserve sequence to sequence+3.
    /// </summary>
    private static RenderFragment CardHeader(int sequence, string title)
    {
        return header => RenderText(header, sequence, TypographyVariant.Subtitle1, title);
    }

    /// <summary>
    /// Writes an SxTypography with the given variant and text, using four sequences: the component,
    /// its Variant parameter, its ChildContent attribute, and the text frame inside. For example, a
    /// base of 145 uses 145 to 148.
    /// </summary>
    private static void RenderText(RenderTreeBuilder builder, int sequence, TypographyVariant variant, string? text)
    {
        builder.OpenComponent<SxTypography>(sequence);
        builder.AddComponentParameter(sequence + 1, "Variant", variant);
        // The content lambda captures sequence and text, so every time the fragment runs it uses
        // the values from this call. The text is added as plain content, not markup, so it is
        // HTML-encoded when rendered.
        builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(content => content.AddContent(sequence + 3, text)));
        builder.CloseComponent();
    }

    /// <summary>
    /// Same four-sequence layout as RenderText, but it writes an SxBadge with the given appearance.
    /// The text goes in as encoded content, which is why role and group names taken from user data
    /// show exactly as given.
    /// </summary>
    private static void RenderBadge(RenderTreeBuilder builder, int sequence, BadgeAppearance appearance, string? text)
    {
        builder.OpenComponent<SxBadge>(sequence);
        builder.AddComponentParameter(sequence + 1, "Appearance", appearance);
        builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(content => content.AddContent(sequence + 3, text)));
        builder.CloseComponent();
    }

    /// <summary>
    /// The only place the page subscribes to CurrentUser.Changed. It must stay paired with the
    /// unsubscription in Dispose.
    /// </summary>
    protected override void OnInitialized()
    {
        CurrentUser.Changed += OnUserChanged;
    }

    /// <summary>
    /// Re-renders the page whenever the current user changes, for example after a sample-user
    /// sign-in or a logout.
    /// </summary>
    private void OnUserChanged()
    {
        // InvokeAsync moves StateHasChanged onto the renderer's dispatcher, because the Changed
        // event may be raised outside the component's synchronisation context. The returned task
        // is not awaited.
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Signs in as the chosen sample user through the built-in service. With any other service the
    /// method completes without doing anything. The page is refreshed both when the click callback
    /// completes and through the Changed event.
    /// </summary>
    private async Task LoginAs(BuiltinUser user)
    {
        if (IdentityService is BuiltinIdentityService builtinService)
        {
            await builtinService.LoginAsAsync(user);
        }
    }

    /// <summary>
    /// Delegates logout to the injected service, passing null as its single argument, and awaits it
    /// so that any failure surfaces through the click callback.
    /// </summary>
    private async Task HandleLogout()
    {
        await IdentityService.LogoutAsync(null);
    }

    /// <summary>
    /// Removes the Changed handler added in OnInitialized. Without it, CurrentUser would keep a
    /// reference to this page and keep calling StateHasChanged after the page had been removed.
    /// </summary>
    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
    }
}
